/*
 * Plays a purchase sound and asks Purchaser.purchaser to buy ad removal. At Start the button is
 * hidden if GameControl already records removeAds as 1.
 */
using UnityEngine;

public class Button_RemoveAds : MonoBehaviour {

	public AudioSource audio;

	// Use this for initialization
	void Start () {
		audio = GameObject.Find ("Panel_ScoreMenu").GetComponent<AudioSource>();
		if (GameControl.control.removeAds == 1 && GameObject.Find("Button_RemoveAds")) {
			GameObject.Find("Button_RemoveAds").SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void BuyRemoveAds()
	{
		if (PlayerPrefs.GetInt("SFX", 1) == 1)
		{
			// This replaces the clip on the Panel_ScoreMenu source, so later plays of that source
			// use the purchase sound.
			audio.clip = Resources.Load("SFX/SFX_UI_Purchase", typeof(AudioClip)) as AudioClip;
			audio.Play();
		}
		Purchaser.purchaser.BuyRemoveAds ();
	}
}
