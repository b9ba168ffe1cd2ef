using UnityEngine;
using UnityEngine.SceneManagement;

public class Button_Garage : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// The button shows the selected car's sprite from Resources/UI/Car_<n>, where n defaults
		// to 1.
		GetComponent<UnityEngine.UI.Image> ().sprite = Resources.Load ("UI/Car_" + PlayerPrefs.GetInt ("SelectedCar", 1).ToString(), typeof(Sprite)) as Sprite;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void LoadGarage() {
		if (PlayerPrefs.GetInt("SFX", 1) == 1)
		{
			GetComponent<AudioSource>().Play();
		}
		SceneManager.LoadScene("Garage");
	}
}
