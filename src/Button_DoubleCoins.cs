/*
 * Shows a rewarded video ad and, when it is watched to the end, adds a coin bonus worth 5% of the
 * player car's distance. HandleShowResult is the callback given to the ad service, so it uses the
 * playerScript set just before Show.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class Button_DoubleCoins : MonoBehaviour {

	public Car_Movement playerScript;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Setup()
	{
		playerScript = GameObject.FindGameObjectWithTag ("Player").GetComponent<Car_Movement> ();
	}

	public void ShowRewardedAd() {
		// The Player car is looked up again on every press so the bonus comes from the current
		// car.
		playerScript = GameObject.FindGameObjectWithTag ("Player").GetComponent<Car_Movement> ();
		if (Advertisement.IsReady("rewardedVideo")) {
			var options = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show("rewardedVideo", options);
		} else {
			Debug.Log(string.Format ("Ads not ready for placement '{0}'", "rewardedVideo"));
		}
	}

	public void HandleShowResult(ShowResult result) {
		switch (result) {
		case ShowResult.Finished:
			Debug.Log ("The ad was successfully shown.");
			// All three counters get the same truncated amount; for example, a dist of 1234 gives
			// 61.7, which becomes 61.
			GameControl.control.coins = GameControl.control.coins + (int)(playerScript.dist * 0.05f);
			GameControl.control.trackCoins = GameControl.control.trackCoins + (int)(playerScript.dist * 0.05f);
			GameControl.control.totalCoins = GameControl.control.totalCoins + (int)(playerScript.dist * 0.05f);
			GameControl.control.LocalSave();
			playerScript.DisplayDist();
			// Hiding the button allows only one bonus per showing. A skipped or failed ad leaves
			// the coins unchanged and the button visible.
			gameObject.SetActive(false);
			break;
		case ShowResult.Skipped:
			Debug.Log ("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			Debug.LogError ("The ad failed to be shown.");
			break;
		}
	}
}
