/*
 * Checks the garage and game-service flows end to end. Each test feeds Play's text commands (tap,
 * drag, frames) to the running game, then reads back objects, texts, PlayerPrefs and Control's
 * fields, with Relaunch showing what survives a restart. Most taps are followed by "frames 60", so
 * the car-choice checks depend on the garage camera sweep ending within that time. Sign-in,
 * leaderboard and cloud-save checks go through PlayGamesPlatform and SavedGameClient. They see a
 * player who is always signed in, one best score per board, and files under data/cloud. The
 * ad-removal test relies on every purchase failing unless UnityPurchasing.PayForTest is called
 * first.
 */
using System.IO;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class GarageTests : Play
{
	static bool Shown(string name) { return Find(name) != null; }
	/// <summary>
	/// Reads a car button's tint; the buy test expects white once that car is unlocked.
	/// </summary>
	static Color ButtonColour(int car) { return Find("Scroll View_Cars").transform.Find("Button_Car_" + car).GetComponent<Image>().color; }

	void OpenGarage() { Run("tap Button_Garage", "frames 60"); }

	[Fact]
	public void TapShowsACarAndASecondTapPicksIt()
	{
		OpenGarage();
		// The car shown on opening is kept to check that picking another destroys it: a destroyed
		// Object compares equal to null, so Assert.False passes.
		GameObject first = GameObject.FindWithTag("Player");
		Run("tap \"Scroll View_Cars/Button_Car_3\"");
		Assert.False(first);
		Assert.Equal("Prefab_Car_3(Clone)", GameObject.FindWithTag("Player").name);
		// Car 3 is locked and priced at 1000, the amount the buy test later takes from 1500.
		Assert.Equal("1000", Text("Text_Price"));
		Assert.True(Shown("Image_Lock"));
		// (6, 3, -9) is where the camera rests after the sweep, so being elsewhere just after the
		// tap shows it is still moving.
		Assert.NotEqual(new Vector3(6, 3, -9), Camera.main.transform.position);
		// Taps are ignored while the camera sweeps in.
		Run("tap \"Scroll View_Cars/Button_Car_5\"");
		Assert.Equal("Prefab_Car_3(Clone)", GameObject.FindWithTag("Player").name);
		Run("frames 60");
		Assert.True(Camera.main.transform.position == new Vector3(6, 3, -9));

		// A second tap on car 3, still locked, must not leave the garage; the unlocked car 1 needs
		// one tap to show it and another to pick it, which loads TrackSelection and stores its
		// number.
		Run("tap \"Scroll View_Cars/Button_Car_3\"", "frames 60");
		Assert.Equal("Garage", Scene);
		Run("tap \"Scroll View_Cars/Button_Car_1\"", "frames 60", "tap \"Scroll View_Cars/Button_Car_1\"", "frames 1");
		Assert.Equal("TrackSelection", Scene);
		Assert.Equal(1, PlayerPrefs.GetInt("SelectedCar"));
	}

	[Fact]
	public void GarageButtonShowsTheSelectedCar()
	{
		// With car 7 stored as selected, the garage button reached from the start screen shows
		// that car's sprite.
		PlayerPrefs.SetInt("SelectedCar", 7);
		Run("tap Button_Start");
		Assert.Equal("Car_7", Get<Image>("Button_Garage").sprite.name);
	}

	[Fact]
	public void BuyingTakesThePriceAndUnlocks()
	{
		Control.coins = 1500;
		OpenGarage();
		Run("tap \"Scroll View_Cars/Button_Car_4\"", "frames 60");
		// Car 4 can't be bought with 1500: the purchase sound still plays, but no coins are taken
		// and its lock stays.
		Assert.Contains("SFX_UI_Purchase", Run("tap Button_Buy"));
		Assert.Equal(1500, Control.coins);
		Assert.True(Shown("Image_Lock_4"));

		// Car 3 costs 1000, so 1500 leaves 500, and both the large lock and the button's lock go.
		Run("tap \"Scroll View_Cars/Button_Car_3\"", "frames 60", "tap Button_Buy");
		Assert.Equal(500, Control.coins);
		Assert.False(Shown("Image_Lock") || Shown("Image_Lock_3"));
		Assert.Equal(Color.white, ButtonColour(3));
		Assert.Contains(3, Control.carsUnlocked);

		// After a relaunch the coins, the unlock and the button tint all come back from the saved
		// progress.
		Relaunch();
		OpenGarage();
		Assert.Equal(500, Control.coins);
		Assert.False(Shown("Image_Lock_3"));
		Assert.Equal(Color.white, ButtonColour(3));
		Assert.True(Shown("Image_Lock_4"));
	}

	[Fact]
	public void SharingUnlocksTheFacebookCar()
	{
		OpenGarage();
		// Another car shown: no share is offered, so it can't be unlocked that way.
		Run("tap \"Scroll View_Cars/Button_Car_30\"", "frames 60");
		// Run's output names the missing object, so the share button's absence is checked by text.
		Assert.Contains("error: no object Button_Share", Run("tap Button_Share"));
		Assert.DoesNotContain(30, Control.carsUnlocked);
		Run("tap \"Scroll View_Cars/Button_Car_14\"", "frames 60");
		// Car 14 is locked behind a share instead of coins, so the Facebook lock shows in place of
		// the price lock.
		Assert.True(Shown("Facebook_Lock"));
		Assert.False(Shown("Image_Lock"));
		Run("tap Button_Share");
		Assert.Contains(14, Control.carsUnlocked);
		Assert.False(Shown("Facebook_Lock") || Shown("Image_Lock_14"));
		// Already shown and now unlocked, car 14 is picked with a single tap.
		Run("tap \"Scroll View_Cars/Button_Car_14\"", "frames 1");
		Assert.Equal(14, PlayerPrefs.GetInt("SelectedCar"));
		Relaunch();
		OpenGarage();
		Assert.False(Shown("Image_Lock_14"));
	}

	[Fact]
	public void DragsSpinTheShownCar()
	{
		OpenGarage();
		Transform car = GameObject.FindWithTag("Player").transform;
		// Each expected yaw builds on the one before, because the drags add up on the same car,
		// and a leftward drag on the thumb panel turns it back.
		Run("drag Button_CarSelection 10 0");
		Assert.Equal(177f, car.eulerAngles.y, 3);
		Run("drag Button_CarSelection 100 0");
		Assert.Equal(171f, car.eulerAngles.y, 3);
		Run("drag Panel_Thumb -100 0");
		Assert.Equal(179f, car.eulerAngles.y, 3);
	}

	[Fact]
	public void FirstLaunchSignsInAndLoginSaysSo()
	{
		// The game signs in during launch, and PlayGamesPlatform.Authenticate always succeeds, so
		// the player is already authenticated.
		Assert.True(GPGManager.gpgManager.Authenticated);
		Run("tap Button_Login");
		Assert.Equal("Already Signed-In...", Text("Text_GameControl"));
		// The message canvas is gone once 101 frames have passed.
		Run("frames 101");
		Assert.Null(Find("Canvas_GameControl"));
	}

	[Fact]
	public void StatsAndCloudSaveAndLoad()
	{
		Control.totalDistance = 900;
		Control.totalCrashes = 4;
		Control.carsWasted = 2;
		Control.totalCoins = 45;
		Run("tap Button_Stats");
		// The four totals are shown as plain numbers.
		Assert.Equal(new[] { "900", "4", "2", "45" }, new[] { Text("Text_TotalDistance_No"), Text("Text_Crashes_No"), Text("Text_CarsWasted_No"), Text("Text_Coins_No") });

		// No saved game yet: nothing changes.
		Control.totalDistance = 950;
		Run("tap Button_CloudLoad");
		Assert.Equal(950, Control.totalDistance);

		// Saving writes the cloud file and closes the game-control canvas.
		Run("tap Button_CloudSave");
		Assert.True(File.Exists(Path.Combine(data, "cloud", "playerInfo")));
		Assert.Null(Find("Canvas_GameControl"));
		// The local save is changed to 2000 so the cloud load has something to overwrite; reading
		// 950 after the load and after a relaunch shows the cloud value was applied and also saved
		// locally.
		Control.totalDistance = 2000;
		Control.LocalSave();
		Run("tap Button_CloudLoad");
		Assert.Equal(950, Control.totalDistance);
		Assert.Equal("950", Text("Text_TotalDistance_No"));
		Relaunch();
		Assert.Equal(950, Control.totalDistance);

		// Cloud data that can't be read leaves the local save alone.
		File.WriteAllBytes(Path.Combine(data, "cloud", "playerInfo"), new byte[] { 1, 2, 3 });
		Run("tap Button_Stats", "tap Button_CloudLoad");
		// Exactly one error is logged, and it is cleared so it doesn't count against the rest of
		// the test.
		Assert.Single(Engine.errors);
		Engine.errors.Clear();
		Relaunch();
		Assert.Equal(950, Control.totalDistance);
	}

	[Fact]
	public void CrashesReportTheBestScores()
	{
		// Scores are cleared first because PlayGamesPlatform.Instance is shared by every test.
		PlayGamesPlatform.Instance.scores.Clear();
		Drive(100);
		Crash();
		int first = Control.distTrack1;
		// The retry run lasts only 40 frames, so it is shorter and the board keeps the first
		// distance: ReportScore stores a score only when it beats the board's best.
		Run("tap Button_Retry", "frames 40");
		Crash();
		Assert.Equal(first, PlayGamesPlatform.Instance.scores["LEADERBOARD_ID_TRACK_1"]);
		Assert.Equal(Control.totalDistance, PlayGamesPlatform.Instance.scores["LEADERBOARD_ID_TOTAL_DISTANCE"]);
	}

	[Fact]
	public void RemoveAdsNeedsAPaidPurchase()
	{
		Drive(20);
		Crash();
		// Without PayForTest the store declines the purchase, and removeAds stays 0.
		Assert.Contains("OnPurchaseFailed", Run("tap Button_RemoveAds"));
		Assert.Equal(0, Control.removeAds);

		UnityPurchasing.PayForTest();
		Run("tap Button_RemoveAds");
		Assert.Equal(1, Control.removeAds);
		Assert.Null(Find("Button_RemoveAds"));
		// Three retries would bring a video ad on the next crash, as InterstitialAfterThreeRetries
		// shows; with ads removed, none plays.
		for (int i = 0; i < 3; i++) Run("tap Button_Retry", "tap Button_Back");
		Assert.DoesNotContain("ad: video", Run("tap Button_Retry", "hit Prefab_Car_1(Clone) Wall", "frames 100"));

		Relaunch();
		Assert.Equal(1, Control.removeAds);
		Run("tap Button_Settings");
		Assert.Null(Find("Button_RemoveAds"));
	}
}
