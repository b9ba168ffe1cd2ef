using UnityEngine;
using UnityEngine.SceneManagement;

public class Button_Settings : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void LoadSettings() {
		// The click plays only when the SFX preference is on or unset.
		if (PlayerPrefs.GetInt("SFX", 1) == 1)
		{
			GetComponent<AudioSource>().Play();
		}
		SceneManager.LoadScene("Settings");
	}
}
