// Stand-in for Google Play Games services (GooglePlayGames) and Unity's Social API
// (UnityEngine.Social, UnityEngine.SocialPlatforms). A local player signs in at once, the best
// score is kept per leaderboard id, and saved games are files under persistentDataPath/cloud/.
using System;
using System.Collections.Generic;
using System.IO;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
	}
}

namespace UnityEngine
{
	public static class Social
	{
		public static ISocialPlatform Active { get; set; }
		public static ILocalUser localUser { get { return Active.localUser; } }
		public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }
	}
}

namespace GooglePlayGames.BasicApi
{
	public enum DataSource { ReadCacheOrNetwork }
}

namespace GooglePlayGames.BasicApi.SavedGame
{
	public enum SavedGameRequestStatus { Success, AuthenticationError }
	public enum ConflictResolutionStrategy { UseLongestPlaytime }

	public interface ISavedGameMetadata
	{
		string Filename { get; }
	}

	public struct SavedGameMetadataUpdate
	{
		public class Builder
		{
			public SavedGameMetadataUpdate Build() { return new SavedGameMetadataUpdate(); }
		}
	}

	public class SavedGameClient
	{
		class Metadata : ISavedGameMetadata { public string Filename { get; set; } }

		static string PathOf(ISavedGameMetadata game) { return Path.Combine(Application.persistentDataPath, "cloud", game.Filename); }

		SavedGameRequestStatus Status { get { return Social.localUser.authenticated ? SavedGameRequestStatus.Success : SavedGameRequestStatus.AuthenticationError; } }

		public void OpenWithAutomaticConflictResolution(string filename, DataSource source, ConflictResolutionStrategy resolutionStrategy, Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
		{
			// The data source and strategy are ignored, and the callback runs before this method
			// returns, whereas the Play Games client answers asynchronously.
			callback(Status, new Metadata { Filename = filename });
		}

		// A saved game that was never written reads as no data.
		public void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback)
		{
			completedCallback(Status, File.Exists(PathOf(metadata)) ? File.ReadAllBytes(PathOf(metadata)) : new byte[0]);
		}

		public void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData, Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
		{
			if (Status == SavedGameRequestStatus.Success)
			{
				Directory.CreateDirectory(Path.GetDirectoryName(PathOf(metadata)));
				File.WriteAllBytes(PathOf(metadata), updatedBinaryData);
			}
			callback(Status, metadata);
		}
	}
}

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

		// The best score reported per leaderboard id.
		public readonly Dictionary<string, long> scores = new Dictionary<string, long>();
		public SavedGameClient SavedGame { get; } = new SavedGameClient();

		public static void Activate() { Social.Active = Instance; }

		public ILocalUser localUser { get { return this; } }
		public bool authenticated { get; private set; }

		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			callback(true);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (authenticated && (!scores.TryGetValue(board, out long best) || score > best)) scores[board] = score;
			Debug.Log("score " + board + " " + score);
			callback(authenticated);
		}
	}
}
