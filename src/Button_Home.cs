using UnityEngine;
using UnityEngine.SceneManagement;

public class Button_Home : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void GoToHomeScreen()
	{
		SceneManager.LoadScene("MainMenu");
		// Time scale is set back to normal for the scene being loaded.
		Time.timeScale = 1f;
	}
}
