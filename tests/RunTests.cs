/*
 * Plays runs on the first track through Play's commands and checks driving, steering, camera,
 * rewind, crashes, coins, enemies, ads and the ghost car. Drive gives the player's Car_Movement,
 * and commands such as hit, enter, stay, drag, hold and frames then act on the run. The tests read
 * fields of the car, Thumb, Camera_Follow and Control. Some tests also use Engine.keys and
 * Time.timeScale directly, so pausing and rewinding are seen as the game sees them.
 */
using System.Collections.Generic;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class RunTests : Play
{
	/// <summary>
	/// The steering panel's Thumb, looked up afresh on each read.
	/// </summary>
	static Thumb Thumb { get { return Get<Thumb>("Panel_Thumb"); } }

	[Fact]
	public void CarDrivesCountsAndSpeedsUp()
	{
		Car_Movement car = Drive(100);
		// The first wheel's rotation is kept to show that the wheels turn over one frame.
		Quaternion wheel = car.wheelsTrans[0].localRotation;
		Run("frames 1");
		Assert.True(car.transform.position.z > 30);
		// Every frame's move counts, however short.
		Assert.InRange(car.dist, car.transform.position.z - 2, car.transform.position.z);
		Assert.Equal(car.dist.ToString(), Text("Text_Distance"));
		Assert.NotEqual(wheel, car.wheelsTrans[0].localRotation);
		Assert.Equal(40f, car.moveSpeed);
		// Speed steps by a tenth every 2000 of distance.
		Run("frames 5000");
		// After 5000 more frames dist is about 4000, and the speed read there is 44, up from 40.
		Assert.InRange(car.dist, 3999, 4100);
		Assert.Equal(44f, car.moveSpeed, 3);
	}

	[Fact]
	public void DragSteersAndReleaseStraightens()
	{
		Car_Movement car = Drive(20);
		Transform com = car.transform.Find("Helper/COM");
		// A 600-pixel drag to the right turns past -23 degrees, tilts the helper, starts the
		// smoke, parents the trails to COM and plays the skid sound.
		string output = Run("drag Panel_Thumb 600 0", "frames 30");
		Assert.True(Thumb.turnAngle < -23);
		Assert.NotEqual(0f, com.parent.localEulerAngles.y);
		Assert.True(Thumb.smoke.emission.enabled);
		Assert.Equal(com, Thumb.trails.transform.parent);
		Assert.Contains("sound: Panel_Thumb SFX_Skid", output);
		// The turn helper stays six units behind in the turned helper's own frame.
		Assert.True(car.transform.Find("Helper/TurnHelper").localPosition == Quaternion.AngleAxis(Thumb.turnAngle, Vector3.up) * new Vector3(0, 0, -6));

		// Once released, the turn eases back to within a degree of straight over 200 frames, and
		// the smoke stops.
		Run("release Panel_Thumb", "frames 200");
		Assert.InRange(Thumb.turnAngle, -1f, 1f);
		Assert.False(Thumb.smoke.emission.enabled);
		// Dragging the other way gives a positive turn and skids again.
		Assert.Contains("sound: Panel_Thumb SFX_Skid", Run("drag Panel_Thumb -600 0", "frames 30"));
		Assert.True(Thumb.turnAngle > 23);
		Assert.True(Thumb.smoke.emission.enabled);
	}

	[Fact]
	public void SmokeAndTrailsCanBeSwitchedOff()
	{
		Run("tap Button_Settings", "tap Text_SmokeAndTrails/Button_Toggle", "tap Button_Back");
		Drive(20);
		// With smoke and trails switched off, neither object exists, yet steering still works.
		Assert.Null(Find("Smoke"));
		Assert.Null(Find("Trails"));
		Run("drag Panel_Thumb 600 0", "frames 30");
		Assert.True(Thumb.turnAngle < -23);
	}

	[Fact]
	public void CameraFollowsRollsAndTintsFog()
	{
		Car_Movement car = Drive(100);
		Camera_Follow cam = Get<Camera_Follow>("Main Camera");
		// The camera stays within 6 units of its target under COM.
		Assert.True(Vector3.Distance(cam.transform.position, car.transform.Find("Helper/COM/Cam_Pos_Target").position) < 6);
		Run("drag Panel_Thumb 600 0", "frames 20");
		// Roll is a third of the turn, reversed and wrapped into 0 to 360: a turn of -24 gives 8,
		// and a turn of 24 gives 352.
		Assert.Equal(Mathf.Repeat(-Thumb.turnAngle / 3, 360), cam.transform.localEulerAngles.z, 2);
		Vector3 facing = cam.transform.forward;
		Run("frames 1");
		// tween is the angle between last frame's camera facing and the sun's forward, and the fog
		// blends from sunOpposite to sunFacing by tween/180, so 90 gives the midpoint; the colours
		// are compared as strings.
		Assert.Equal(Vector3.Angle(facing, Find("Sun").transform.forward), cam.tween, 3);
		Assert.Equal(Color.Lerp(cam.sunOpposite, cam.sunFacing, cam.tween / 180).ToString(), RenderSettings.fogColor.ToString());
	}

	[Fact]
	public void HoldingRRewindsAlongThePath()
	{
		Car_Movement car = Drive(50);
		List<Vector3> path = new List<Vector3>();
		for (int i = 0; i < 400; i++) { Run("frames 1"); path.Add(car.transform.position); }
		// Holding r for 50 frames goes back 50 recorded positions, from path[399] to path[350].
		Run("hold r 50");
		Assert.Equal(path[350], car.transform.position);
		Transform cam = Camera.main.transform;
		// While rewinding, the camera is a child of the car at a fixed offset.
		Assert.Equal(car.transform, cam.parent);
		Assert.True(cam.localPosition == new Vector3(-10, 6, 15));

		// Dragging while rewinding orbits the camera, its pitch kept between 2 and 45 degrees.
		Engine.keys.Add("r");
		Run("drag Panel_Thumb 0 80");
		Assert.Equal(2f, cam.eulerAngles.x, 2);
		Run("drag Panel_Thumb 0 -400");
		Assert.Equal(45f, cam.eulerAngles.x, 2);
		// In all, 350 rewind frames would reach path[49], but the oldest position kept is
		// path[99], so rewinding stops there.
		Run("frames 300");
		Engine.keys.Remove("r");
		// The replay buffer holds about 300 frames.
		Assert.Equal(path[99], car.transform.position);
	}

	[Fact]
	public void CrashShowsScoreAndSavesTotals()
	{
		Car_Movement car = Drive(100);
		// Hitting a wall explodes the car at once, but the score panel waits for 100 frames.
		Run("hit Prefab_Car_1(Clone) Wall");
		Assert.NotNull(Find("Explosion"));
		Assert.Null(Find("Panel_ScoreMenu"));
		Run("frames 100");
		// Coins are 5% of the distance rounded down: a distance of 100 gives 5.
		int coins = (int)(car.dist * 0.05f);
		Assert.Equal(car.dist.ToString(), Text("Text_Score"));
		Assert.Equal(coins.ToString(), Text("Text_Coins"));
		Assert.Equal(car.dist.ToString(), Text("Text_HighScore"));
		// Game time stops while the score panel shows.
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(new[] { car.dist, 1, coins, coins, coins }, new[] { Control.totalDistance, Control.totalCrashes, Control.coins, Control.trackCoins, Control.totalCoins });
		Relaunch();
		Assert.Equal(1, Control.totalCrashes);
		Assert.Equal(car.dist, Control.distTrack1);
	}

	[Fact]
	public void RoadEnemiesCoinsAndTempDoNotEndTheRun()
	{
		Car_Movement car = Drive(10);
		foreach (string tag in new[] { "Road", "EnemyCol", "temp", "Coin" })
		{
			// Each plain object with a collider and one of these tags is hit by the car, and none
			// of them ends the run.
			new GameObject("Thing_" + tag) { tag = tag }.AddComponent<Collider>();
			Run("hit Prefab_Car_1(Clone) Thing_" + tag);
		}
		Run("frames 100");
		Assert.Equal("idle", car.state);
		Assert.Null(Find("Explosion"));
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void RetryRestartsAndHomeLeaves()
	{
		Car_Movement car = Drive(100);
		Crash();
		Run("tap Button_Retry", "frames 1");
		// One retry adds one to the ad counter.
		Assert.Equal(1, PlayerPrefs.GetInt("AdCounter"));
		Assert.Equal(1f, Time.timeScale);
		Assert.Null(Find("Panel_ScoreMenu"));
		// The retry puts the car back at the start with no distance.
		Assert.InRange(car.dist, 0, 1);
		Assert.InRange(car.transform.position.z, 0f, 1f);
		Run("frames 50");
		Assert.True(car.dist > 5);

		Crash();
		Run("tap Button_Home", "frames 1");
		Assert.Equal("MainMenu", Scene);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void BackPausesTheRun()
	{
		Drive(20);
		Run("tap Button_Back");
		Assert.NotNull(Find("Panel_PauseMenu"));
		// Pausing hides the back button and stops game time; Retry resumes both.
		Assert.Null(Find("Button_Back"));
		Assert.Equal(0f, Time.timeScale);
		Run("tap Button_Retry");
		Assert.Equal(1f, Time.timeScale);
		Assert.Null(Find("Panel_PauseMenu"));
		Assert.NotNull(Find("Button_Back"));
		Run("tap Button_Back", "tap Button_Home", "frames 1");
		Assert.Equal("MainMenu", Scene);
	}

	[Fact]
	public void DoubleCoinsPaysTheRunAgain()
	{
		Car_Movement car = Drive(100);
		Crash();
		int coins = (int)(car.dist * 0.05f);
		Run("tap Button_DoubleCoins");
		// Doubling pays the run's coins once more into all three totals and removes the button,
		// and the doubled coins are kept after a relaunch.
		Assert.Equal(new[] { 2 * coins, 2 * coins, 2 * coins }, new[] { Control.coins, Control.trackCoins, Control.totalCoins });
		Assert.Equal((2 * coins).ToString(), Text("Text_Coins"));
		Assert.Null(Find("Button_DoubleCoins"));
		Relaunch();
		Assert.Equal(2 * coins, Control.coins);
	}

	[Fact]
	public void InterstitialAfterThreeRetries()
	{
		Drive(20);
		// Three back-and-retry rounds followed by a crash bring a video ad and reset AdCounter;
		// the next crash brings none.
		for (int i = 0; i < 3; i++) Run("tap Button_Back", "tap Button_Retry");
		string output = Run("hit Prefab_Car_1(Clone) Wall", "frames 100");
		Assert.Contains("ad: video", output);
		Assert.Equal(0, PlayerPrefs.GetInt("AdCounter"));
		Run("tap Button_Retry");
		Assert.DoesNotContain("ad: video", Run("hit Prefab_Car_1(Clone) Wall", "frames 100"));
	}

	[Fact]
	public void CoinHomesInAndIsCollected()
	{
		Car_Movement car = Drive(10);
		GameObject coin = Object.Instantiate(Resources.Load<GameObject>("Prefabs/Prefab_Coin"));
		// The coin starts 10 across, 5 up and 10 back from the car, and it must get closer to COM
		// within 10 frames.
		coin.transform.position = car.transform.position + new Vector3(10, 5, -10);
		Transform target = car.transform.Find("Helper/COM");
		float far = Vector3.Distance(coin.transform.position, target.position);
		Run("frames 10");
		Assert.True(Vector3.Distance(coin.transform.position, target.position) < far);
		// Touching anything but the car's Body leaves the coin; touching Body collects it, adds
		// one to each total, destroys it and plays SFX_Coin.
		Run("enter Prefab_Coin(Clone) Wall");
		Assert.True(coin);
		Run("enter Prefab_Coin(Clone) Body");
		Assert.Equal(new[] { 1, 1, 1 }, new[] { Control.coins, Control.trackCoins, Control.totalCoins });
		Assert.False(coin);
		Assert.Contains(Object.FindObjectsOfType<AudioSource>(), s => s.isPlaying && s.clip.name == "SFX_Coin");
	}

	[Fact]
	public void EnemiesFollowWaypointsAndExplodeIntoCoins()
	{
		// Enemy cars are off by default, so the toggle switches them on.
		Run("tap Button_Settings", "tap Text_EnemyCars/Button_Toggle", "tap Button_Back");
		Drive(5);
		Assert.Equal(3, Object.FindObjectsOfType<Enemy>().Length);
		Enemy enemy = Get<Enemy>("Prefab_Enemy(Clone)");
		// Waypoints count down: reaching 050 makes 049 the target, and reaching 001 wraps round to
		// 199.
		Run("enter Prefab_Enemy(Clone) Waypoint_050");
		Assert.Equal("Waypoint_049", enemy.currWayPoint.name);
		Run("enter Prefab_Enemy(Clone) Waypoint_001");
		Assert.Equal("Waypoint_199", enemy.currWayPoint.name);
		// Touching the player's Body leaves the target waypoint unchanged.
		Run("enter Prefab_Enemy(Clone) Body");
		Assert.Equal("Waypoint_199", enemy.currWayPoint.name);
		// Staying inside the left turn helper turns the enemy with a positive yaw speed.
		Run("stay TurnHelper_Enemy_Left Body");
		Assert.True(enemy.rb.angularVelocity.y > 0);

		// An enemy hit by the player counts as wasted and drops 5 coins; a fourth enemy appears
		// while the wreck remains, and the wreck is gone 100 frames later.
		Run("hit Prefab_Enemy(Clone) Body", "frames 20");
		Assert.Equal(1, Control.carsWasted);
		Assert.Equal(5, Object.FindObjectsOfType<Coin>().Length);
		Assert.Equal(4, Object.FindObjectsOfType<Enemy>().Length);
		Run("frames 100");
		Assert.False(enemy);
		Assert.Equal(3, Object.FindObjectsOfType<Enemy>().Length);
	}

	[Fact]
	public void LongerRunBecomesTheGhost()
	{
		Car_Movement car = Drive(100);
		List<SerializableVector3> recorded = car.shadowPos.ToList();
		Run("tap Button_Back", "tap Button_Retry");
		// The best run's length equals the count of its recorded ghost positions, about 100 after
		// Drive(100).
		Assert.Equal(Control.shadowPosTrack1.Count, Control.bestTrack1);
		Assert.InRange(Control.bestTrack1, 100, 102);
		Assert.Equal(recorded[50].z, Control.shadowPosTrack1[50].z);
		Run("frames 10");
		// Ten frames into the retry, the ghost car stands at the best run's tenth position.
		Assert.Equal((Vector3)Control.shadowPosTrack1[10], Find("Shadow_Car").transform.position);

		// A 30-frame run is shorter, so the best run and its ghost stay unchanged, also after a
		// relaunch.
		Run("frames 20", "tap Button_Back", "tap Button_Retry");
		Assert.InRange(Control.bestTrack1, 100, 102);
		Relaunch();
		Assert.Equal(Control.bestTrack1, Control.shadowPosTrack1.Count);
	}
}
