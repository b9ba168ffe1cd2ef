using UnityEngine;

public class Button_CloudSave : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void CloudSave()
	{
		if (PlayerPrefs.GetInt("SFX", 1) == 1)
		{
			GetComponent<AudioSource>().Play();
		}
		// The stats are saved locally first and then saved to the cloud.
		GameControl.control.LocalSave ();
		GameControl.control.CloudSave ();
	}
}
