using UnityEngine;
using UnityEngine.SceneManagement;

public class Button_Credits : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void LoadCredits() {
		// The click plays only when sound effects are on, which is the default.
		if (PlayerPrefs.GetInt("SFX", 1) == 1)
		{
			GetComponent<AudioSource>().Play();
		}
		SceneManager.LoadScene("Credits");
	}
}
