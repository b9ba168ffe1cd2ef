using UnityEngine;
using UnityEngine.SceneManagement;

public class Button_Start : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void LoadTracks() {
		// The click sound depends on the SFX preference, which defaults to on.
		if (PlayerPrefs.GetInt("SFX", 1) == 1)
		{
			GetComponent<AudioSource>().Play();
		}
		SceneManager.LoadScene("TrackSelection");
	}
}
