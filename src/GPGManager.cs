using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;

/// <summary>
/// Persistent singleton that signs in to Google Play Games and keeps the progress file as the
/// saved game "playerInfo". Every save or load ends by closing GameControl's indicator.
/// </summary>
public class GPGManager : MonoBehaviour {

	public static GPGManager gpgManager;

	public bool Authenticated;

	void Awake () {
		if (gpgManager == null)
		{
			DontDestroyOnLoad(gameObject);
			gpgManager = this;
		}
		else if (gpgManager != this)
		{
			Destroy(gameObject);
		}
	}

	public void SignIn()
	{
		PlayGamesPlatform.Activate();
		Social.localUser.Authenticate((bool success) => { Authenticated = success; });
	}

	public void SaveToCloud()
	{
		PlayGamesPlatform.Instance.SavedGame.OpenWithAutomaticConflictResolution("playerInfo", DataSource.ReadCacheOrNetwork, ConflictResolutionStrategy.UseLongestPlaytime, OnOpenedToSave);
	}

	void OnOpenedToSave(SavedGameRequestStatus status, ISavedGameMetadata game)
	{
		if (status == SavedGameRequestStatus.Success)
		{
			SavedGameMetadataUpdate update = new SavedGameMetadataUpdate.Builder().Build();
			PlayGamesPlatform.Instance.SavedGame.CommitUpdate(game, update, GameControl.control.savedData, OnSaved);
		}
		else
		{
			GameControl.control.ClosePanel();
		}
	}

	void OnSaved(SavedGameRequestStatus status, ISavedGameMetadata game)
	{
		GameControl.control.ClosePanel();
	}

	public void LoadFromCloud()
	{
		PlayGamesPlatform.Instance.SavedGame.OpenWithAutomaticConflictResolution("playerInfo", DataSource.ReadCacheOrNetwork, ConflictResolutionStrategy.UseLongestPlaytime, OnOpenedToLoad);
	}

	void OnOpenedToLoad(SavedGameRequestStatus status, ISavedGameMetadata game)
	{
		if (status == SavedGameRequestStatus.Success)
		{
			PlayGamesPlatform.Instance.SavedGame.ReadBinaryData(game, OnLoaded);
		}
		else
		{
			GameControl.control.ClosePanel();
		}
	}

	void OnLoaded(SavedGameRequestStatus status, byte[] data)
	{
		// A saved game that was never written holds no data, and then nothing changes.
		if (status == SavedGameRequestStatus.Success && data.Length > 0)
		{
			GameControl.control.savedData = data;
			GameControl.control.ConvertBytesIntoFileStream();
		}
		GameControl.control.ClosePanel();
	}
}
