/*
 * Loads progress from the cloud through GameControl.control and copies its distance, crash,
 * wasted-car and coin totals into four named Text objects. The copy happens on Start and again
 * after each load.
 */
using UnityEngine;

public class Button_CloudLoad : MonoBehaviour {

	// Use this for initialization
	void Start () {
		RefreshVariables();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void CloudLoad()
	{
		if (PlayerPrefs.GetInt("SFX", 1) == 1)
		{
			GetComponent<AudioSource>().Play();
		}
		GameControl.control.CloudLoad ();
		// Refreshing right after the call makes the texts show whatever GameControl holds once
		// CloudLoad returns.
		RefreshVariables();
	}

	public void RefreshVariables()
	{
		GameObject.Find ("Text_TotalDistance_No").GetComponent<UnityEngine.UI.Text>().text = (GameControl.control.totalDistance).ToString();
		GameObject.Find ("Text_Crashes_No").GetComponent<UnityEngine.UI.Text>().text = (GameControl.control.totalCrashes).ToString();
		GameObject.Find ("Text_CarsWasted_No").GetComponent<UnityEngine.UI.Text>().text = (GameControl.control.carsWasted).ToString();
		GameObject.Find ("Text_Coins_No").GetComponent<UnityEngine.UI.Text>().text = (GameControl.control.totalCoins).ToString();
	}
}
