/*
 * Starts the Facebook SDK once and lets the player share a game link. Any share that is neither
 * cancelled nor failed unlocks a car through the Car_Scroll found in Start.
 */
using System;
using UnityEngine;
using Facebook.Unity;

public class FacebookManager : MonoBehaviour
{
    public Car_Scroll scroll;

    private void Awake()
    {
        // FB.Init runs only when the SDK is not already set up.
        if (!FB.IsInitialized)
        {
            FB.Init();
        }
    }

    private void Start()
    {
        scroll = GameObject.Find("Scroll View_Cars").GetComponent<Car_Scroll>();
    }

    private void Update () {
	
	}

    // below method for sharing link via facebook
    public void ShareGameLinkToFacebook()
    {
        // If the SDK is not ready yet, the call does nothing and no callback comes.
        if (FB.IsInitialized)
        {
            FB.ShareLink(new Uri("https://apps.example/details?id=com.example.game"),
                            "Loving this game",
                            "Check out this cool game",
                            callback: ShareCallback);
        }
    }
    void ShareCallback(IShareResult result)
    {
        // A cancelled share goes down this branch as well, even though its Error may be empty.
        if (result.Cancelled || !String.IsNullOrEmpty(result.Error))
        {
            Debug.Log("ShareLink Error: " + result.Error);
        }
        else if (!String.IsNullOrEmpty(result.PostId))
        {
            // Print post identifier of the shared content
            scroll.UnlockFacebookCar();
            Debug.Log(result.PostId);
        }
        else
        {
            // A success without a PostId still unlocks the car.
            scroll.UnlockFacebookCar();
            Debug.Log("ShareLink success!");
        }
    }
}
