using UnityEngine;
using UnityEngine.SceneManagement;

public class Button_Stats : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void LoadStats() {
		// The click plays when SFX is 1, and it counts as on when unset.
		if (PlayerPrefs.GetInt("SFX", 1) == 1)
		{
			GetComponent<AudioSource>().Play();
		}
		SceneManager.LoadScene("Stats");
	}
}
