using UnityEngine;

/// <summary>
/// Starts a run on a track: brings in the chosen car and the enemies, and shows or hides the score
/// menu, the pause menu and the back button.
/// </summary>
public class Scene : MonoBehaviour {

	public GameObject scoreMenu;
	public GameObject doubleCoins;
	public GameObject pauseMenu;
	public GameObject backButton;

	void Start () {
		// The menus are found while still active, since GameObject.Find skips hidden objects.
		scoreMenu = GameObject.Find("Panel_ScoreMenu");
		doubleCoins = GameObject.Find("Button_DoubleCoins");
		pauseMenu = GameObject.Find("Panel_PauseMenu");
		backButton = GameObject.Find("Button_Back");

		Instantiate(Resources.Load("Prefabs/Prefab_Car_" + PlayerPrefs.GetInt("SelectedCar", 1), typeof(GameObject)));
		Camera.main.GetComponent<Camera_Follow>().Setup();
		doubleCoins.GetComponent<Button_DoubleCoins>().Setup();

		scoreMenu.SetActive(false);
		doubleCoins.SetActive(false);
		pauseMenu.SetActive(false);

		if (PlayerPrefs.GetInt("EnemyCars", 0) == 1)
		{
			for (int i = 0; i < 3; i++)
			{
				SpawnEnemy();
			}
		}
	}

	public void ShowPauseMenu()
	{
		pauseMenu.SetActive(true);
		backButton.SetActive(false);
		Time.timeScale = 0f;
	}

	public void HideBackButton()
	{
		backButton.SetActive(false);
	}

	public void Reset()
	{
		scoreMenu.SetActive(false);
		doubleCoins.SetActive(false);
		pauseMenu.SetActive(false);
		backButton.SetActive(true);
	}

	public void SpawnEnemy()
	{
		GameObject enemy = Instantiate(Resources.Load("Prefabs/Prefab_Enemy", typeof(GameObject))) as GameObject;
		enemy.transform.position = GameObject.Find("Waypoint_" + Random.Range(1, 200).ToString("D3")).transform.position;
	}
}
