using UnityEngine;

public class Button_Login : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void SignIn()
	{
		if (PlayerPrefs.GetInt("SFX", 1) == 1)
		{
			GetComponent<AudioSource>().Play();
		}
		// GameControl handles the sign-in; this button only adds the click sound.
		GameControl.control.SignIn ();
	}
}
