/*
 * Routes back-button presses to a destination scene, first playing this object's AudioSource click
 * when the "SFX" preference is on. GoToMainMenu and GoToTrackSelection have fixed targets. DoThing
 * picks its target from the active scene's name and otherwise opens the pause menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Button_Back : MonoBehaviour {

	public AudioSource audio;

	// Use this for initialization
	void Start ()
	{
		audio = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update ()
	{

	}

	public void GoToMainMenu()
	{
		// An unset "SFX" key reads as 1, so the click plays by default.
		if (PlayerPrefs.GetInt("SFX", 1) == 1)
		{
			audio.Play();
		}
		SceneManager.LoadScene("MainMenu");
	}

	public void GoToTrackSelection()
	{
		if (PlayerPrefs.GetInt("SFX", 1) == 1)
		{
			audio.Play();
		}
		SceneManager.LoadScene("TrackSelection");
	}

	public void DoThing()
	{
		if (PlayerPrefs.GetInt("SFX", 1) == 1)
		{
			audio.Play();
		}
		// Credits, Settings and Stats lead back to MainMenu, while Garage and Gift lead back to
		// TrackSelection.
		if (SceneManager.GetActiveScene().name == "Credits")
		{
			SceneManager.LoadScene("MainMenu");
		} else if (SceneManager.GetActiveScene().name == "Settings") {
			SceneManager.LoadScene("MainMenu");
		} else if (SceneManager.GetActiveScene().name == "Stats") {
			SceneManager.LoadScene("MainMenu");
		} else if (SceneManager.GetActiveScene().name == "Garage") {
			SceneManager.LoadScene("TrackSelection");
		} else if (SceneManager.GetActiveScene().name == "Gift") {
			SceneManager.LoadScene("TrackSelection");
		} else {
			// Every other scene falls through to here, so it needs an object named "Scene" that
			// carries a Scene component.
			GameObject.Find ("Scene").GetComponent<Scene>().ShowPauseMenu();
		}
	}

}
