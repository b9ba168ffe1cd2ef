/*
 * Drives the settings screen's on/off switches, each backed by a PlayerPrefs integer key where 1
 * means on. RestoreSettings paints every switch's sprite from its stored key. Each Toggle method
 * flips one key, swaps that switch's sprite to match and plays the switch's own AudioSource. Start
 * finds music, sfx and smokeAndTrails by child path before RestoreSettings reads them. Other
 * buttons read the same "SFX" key before playing their clicks.
 */
using UnityEngine;
using UnityEngine.UI;

public class Button_Toggle : MonoBehaviour {

	public GameObject music;
	public GameObject sfx;
	public GameObject enemyCars;
	public GameObject smokeAndTrails;

	// Use this for initialization
	void Start () {
		// Each path names a Button_Toggle child under its label object; if a path is missing, Find
		// returns null and reading .gameObject throws.
		music = transform.Find ("Text_Music/Button_Toggle").gameObject;
		sfx = transform.Find ("Text_SoundEffects/Button_Toggle").gameObject;
		smokeAndTrails = transform.Find ("Text_SmokeAndTrails/Button_Toggle").gameObject;
		RestoreSettings ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void RestoreSettings()
	{
		if (PlayerPrefs.GetInt ("SFX", 1) == 1) {
			sfx.GetComponent<Image> ().sprite = Resources.Load ("UI/Button_On", typeof(Sprite)) as Sprite;
		}
		else
		{
			sfx.GetComponent<Image> ().sprite = Resources.Load ("UI/Button_Off", typeof(Sprite)) as Sprite;
		}
		
		if (PlayerPrefs.GetInt ("Music", 1) == 1) {
			music.GetComponent<Image> ().sprite = Resources.Load ("UI/Button_On", typeof(Sprite)) as Sprite;
		}
		else
		{
			music.GetComponent<Image> ().sprite = Resources.Load ("UI/Button_Off", typeof(Sprite)) as Sprite;
		}

		// EnemyCars defaults to 0, so it reads as off until it is set, while the other three keys
		// default to on.
		if (PlayerPrefs.GetInt ("EnemyCars", 0) == 1) {
			enemyCars.GetComponent<Image>().sprite = Resources.Load ("UI/Button_On", typeof(Sprite)) as Sprite;
		}
		else
		{
			enemyCars.GetComponent<Image>().sprite = Resources.Load ("UI/Button_Off", typeof(Sprite)) as Sprite;
		}

		if (PlayerPrefs.GetInt ("SmokeAndTrails", 1) == 1) {
			smokeAndTrails.GetComponent<Image> ().sprite = Resources.Load ("UI/Button_On", typeof(Sprite)) as Sprite;
		}
		else
		{
			smokeAndTrails.GetComponent<Image> ().sprite = Resources.Load ("UI/Button_Off", typeof(Sprite)) as Sprite;
		}
	}

	public void ToggleSFX()
	{
		if (PlayerPrefs.GetInt ("SFX", 1) == 1) {
			PlayerPrefs.SetInt ("SFX", 0);
			sfx.GetComponent<Image> ().sprite = Resources.Load ("UI/Button_Off", typeof(Sprite)) as Sprite;
			// The click plays whether sound effects were just turned off or on, because the
			// switch's own source is called directly without checking the key.
			sfx.GetComponent<AudioSource> ().Play ();
		} 
		else 
		{
			PlayerPrefs.SetInt ("SFX", 1);
			sfx.GetComponent<Image> ().sprite = Resources.Load ("UI/Button_On", typeof(Sprite)) as Sprite;
			sfx.GetComponent<AudioSource> ().Play ();
		}
	}

	public void ToggleMusic()
	{
		if (PlayerPrefs.GetInt ("Music", 1) == 1) {
			PlayerPrefs.SetInt ("Music", 0);
			music.GetComponent<Image> ().sprite = Resources.Load ("UI/Button_Off", typeof(Sprite)) as Sprite;
			// The background music plays on a separate object named "Music", which must exist in
			// this scene.
			GameObject.Find("Music").GetComponent<AudioSource>().Pause();
			// Unlike the other toggles, the click here is gated on the "SFX" key.
			if (PlayerPrefs.GetInt("SFX", 1) == 1)
			{
				music.GetComponent<AudioSource>().Play();
			}
		} 
		else 
		{
			PlayerPrefs.SetInt ("Music", 1);
			music.GetComponent<Image> ().sprite = Resources.Load ("UI/Button_On", typeof(Sprite)) as Sprite;
			GameObject.Find("Music").GetComponent<AudioSource>().Play();
			if (PlayerPrefs.GetInt("SFX", 1) == 1)
			{
				music.GetComponent<AudioSource>().Play();
			}
		}
	}

	public void ToggleEnemyCars()
	{
		if (PlayerPrefs.GetInt ("EnemyCars", 0) == 1) {
			// Sprite and key are kept in step here, just as RestoreSettings sets them on entry.
			PlayerPrefs.SetInt("EnemyCars", 0);
			enemyCars.GetComponent<Image>().sprite = Resources.Load ("UI/Button_Off", typeof(Sprite)) as Sprite;
			enemyCars.GetComponent<AudioSource>().Play();
		} 
		else 
		{
			PlayerPrefs.SetInt("EnemyCars", 1);
			enemyCars.GetComponent<Image>().sprite = Resources.Load ("UI/Button_On", typeof(Sprite)) as Sprite;
			enemyCars.GetComponent<AudioSource>().Play();
		}
	}

	public void ToggleSmokeAndTrails()
	{
		if (PlayerPrefs.GetInt ("SmokeAndTrails", 1) == 1) {
			PlayerPrefs.SetInt ("SmokeAndTrails", 0);
			smokeAndTrails.GetComponent<Image> ().sprite = Resources.Load ("UI/Button_Off", typeof(Sprite)) as Sprite;
			smokeAndTrails.GetComponent<AudioSource> ().Play ();
		} 
		else 
		{
			PlayerPrefs.SetInt ("SmokeAndTrails", 1);
			smokeAndTrails.GetComponent<Image> ().sprite = Resources.Load ("UI/Button_On", typeof(Sprite)) as Sprite;
			smokeAndTrails.GetComponent<AudioSource> ().Play ();
		}
	}
}
