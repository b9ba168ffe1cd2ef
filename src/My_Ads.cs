using UnityEngine;
using UnityEngine.Advertisements;

public class My_Ads : MonoBehaviour {

	/// <summary>
	/// Shows the interstitial once three retries have been counted, unless ads were removed, and
	/// starts the count again.
	/// </summary>
	public void ShowAd()
	{
		if (GameControl.control.removeAds == 0 && Advertisement.IsReady("video") && PlayerPrefs.GetInt("AdCounter", 0) >= 3)
		{
			Advertisement.Show("video");
			PlayerPrefs.SetInt("AdCounter", 0);
		}
	}
}
