// The scenes and prefabs the Unity editor would hold: only the objects the scripts look up, with
// the Inspector's wiring. Art and sounds are blank placeholders from Resources.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// These wheel names are placed once under the player's COM and once under each of an enemy's
	/// four bodies.
	/// </summary>
	static readonly string[] wheels = { "Wheel_Front_Left", "Wheel_Front_Right", "Wheel_Rear_Left", "Wheel_Rear_Right" };

	/// <summary>
	/// Every Track_N name maps to the same Track builder, and all thirty car prefab names map to
	/// the one Car builder. Each car therefore spawns as the same object, named Prefab_Car.
	/// </summary>
	public static void Register()
	{
		Engine.scenes["MainMenu"] = MainMenu;
		Engine.scenes["TrackSelection"] = TrackSelection;
		Engine.scenes["Settings"] = Settings;
		Engine.scenes["Credits"] = Credits;
		Engine.scenes["Stats"] = Stats;
		Engine.scenes["Garage"] = Garage;
		for (int i = 1; i <= 3; i++) Engine.scenes["Track_" + i] = Track;
		for (int i = 1; i <= 30; i++) Engine.prefabs["Prefab_Car_" + i] = Car;
		Engine.prefabs["Prefab_Coin"] = Coin;
		Engine.prefabs["Prefab_Enemy"] = Enemy;
	}

	/// <summary>
	/// After parenting, the child's local position and rotation are reset, so it starts at its
	/// parent's origin and faces the same way, wherever the parent is.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, string tag = "Untagged")
	{
		GameObject go = new GameObject(name) { tag = tag };
		if (parent != null)
		{
			go.transform.SetParent(parent.transform);
			go.transform.localPosition = Vector3.zero;
			go.transform.localRotation = Quaternion.identity;
		}
		return go;
	}

	/// <summary>
	/// Returns the same object so that calls can chain; for a root object the local position is its
	/// world position.
	/// </summary>
	static GameObject At(this GameObject go, float x, float y, float z)
	{
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// The clip is loaded from Resources under SFX/, so the default is SFX/SFX_UI_Click.
	/// </summary>
	static AudioSource Sound(GameObject go, string clip = "SFX_UI_Click")
	{
		AudioSource source = go.AddComponent<AudioSource>();
		source.clip = Resources.Load<AudioClip>("SFX/" + clip);
		return source;
	}

	static void OnClick(GameObject go, UnityAction call) { go.AddComponent<Button>().onClick.AddListener(call); }

	static Text Label(string name, string text = "", GameObject parent = null)
	{
		Text label = Make(name, parent).AddComponent<Text>();
		label.text = text;
		return label;
	}

	// A button whose script plays its own click: NAME (SCRIPT, AudioSource -> method).
	static T Clicked<T>(string name, Func<T, UnityAction> method, GameObject parent = null) where T : MonoBehaviour, new()
	{
		GameObject go = Make(name, parent);
		T script = go.AddComponent<T>();
		Sound(go);
		OnClick(go, method(script));
		return script;
	}

	// Every scene starts with these, in this order.
	static void Common()
	{
		Make("GPGManager").AddComponent<GPGManager>();
		GameObject control = Make("GameControl");
		control.AddComponent<GameControl>();
		Label("Text_GameControl", "", Make("Canvas_GameControl", control));
		Make("LockSystem").AddComponent<LockSystem>();
		Make("Music").AddComponent<AudioSource>();
	}

	/// <summary>
	/// Track selection's back button goes to the main menu; every other scene wires it to DoThing.
	/// </summary>
	static void Back(Func<Button_Back, UnityAction> method) { Clicked("Button_Back", method); }

	/// <summary>
	/// Shared by the main menu and track selection; unlike Clicked, this also gives the object an
	/// Image.
	/// </summary>
	static void GarageButton()
	{
		GameObject garage = Make("Button_Garage");
		Button_Garage script = garage.AddComponent<Button_Garage>();
		garage.AddComponent<Image>();
		Sound(garage);
		OnClick(garage, script.LoadGarage);
	}

	static void MainMenu()
	{
		Common();
		Text title = Label("Text_Title", "Drive");
		title.gameObject.AddComponent<UnityEngine.UI.Gradient>();
		title.gameObject.AddComponent<NicerOutline>();
		Clicked<Button_Start>("Button_Start", s => s.LoadTracks);
		GarageButton();
		Clicked<Button_Settings>("Button_Settings", s => s.LoadSettings);
		Clicked<Button_Credits>("Button_Credits", s => s.LoadCredits);
		Clicked<Button_Stats>("Button_Stats", s => s.LoadStats);
		Clicked<Button_Login>("Button_Login", s => s.SignIn);
		// One Button_Store script opens the store and also closes it, through the Close button
		// inside Panel_Store.
		GameObject store = Make("Button_Store");
		Button_Store storeScript = store.AddComponent<Button_Store>();
		OnClick(store, storeScript.OpenStorePanel);
		OnClick(Make("Button_Close", Make("Panel_Store")), storeScript.CloseStorePanel);
	}

	static void TrackSelection()
	{
		Common();
		// The selection script and its click sound sit on the parent, and each of the three child
		// buttons calls that script's LoadTrack_N.
		GameObject tracks = Make("Track_Selection");
		Track_Selection selection = tracks.AddComponent<Track_Selection>();
		Sound(tracks);
		OnClick(Make("Button_Track_1", tracks), selection.LoadTrack_1);
		OnClick(Make("Button_Track_2", tracks), selection.LoadTrack_2);
		OnClick(Make("Button_Track_3", tracks), selection.LoadTrack_3);
		GarageButton();
		Back(b => b.GoToMainMenu);
	}

	static void Settings()
	{
		Common();
		GameObject panel = Make("Panel_Settings");
		Button_Toggle toggles = panel.AddComponent<Button_Toggle>();
		// Each toggle button is a child named Button_Toggle under its label, so the four buttons
		// share one name and are told apart by path, such as Text_Music/Button_Toggle.
		Toggle(panel, "Text_Music", "Music", toggles.ToggleMusic);
		Toggle(panel, "Text_SoundEffects", "Sound Effects", toggles.ToggleSFX);
		Toggle(panel, "Text_SmokeAndTrails", "Smoke and Trails", toggles.ToggleSmokeAndTrails);
		// Only the enemy-cars button is handed to the script, as its enemyCars field.
		toggles.enemyCars = Toggle(panel, "Text_EnemyCars", "Enemy Cars", toggles.ToggleEnemyCars);
		Purchaser purchaser = Make("Purchaser").AddComponent<Purchaser>();
		GameObject removeAds = Make("Button_RemoveAds");
		removeAds.AddComponent<Image>();
		OnClick(removeAds, purchaser.BuyRemoveAds);
		Back(b => b.DoThing);
	}

	static GameObject Toggle(GameObject panel, string name, string text, UnityAction toggle)
	{
		// The label goes under the panel and the button under the label, and the button is what
		// gets returned.
		GameObject button = Make("Button_Toggle", Label(name, text, panel).gameObject);
		button.AddComponent<Image>();
		Sound(button);
		OnClick(button, toggle);
		return button;
	}

	static void Credits()
	{
		Common();
		Back(b => b.DoThing);
	}

	static void Stats()
	{
		Common();
		// Four empty labels, Text_TotalDistance_No through Text_Coins_No.
		foreach (string figure in new[] { "TotalDistance", "Crashes", "CarsWasted", "Coins" }) Label("Text_" + figure + "_No");
		Clicked<Button_CloudSave>("Button_CloudSave", s => s.CloudSave);
		Clicked<Button_CloudLoad>("Button_CloudLoad", s => s.CloudLoad);
		Back(b => b.DoThing);
	}

	static void Garage()
	{
		Common();
		Make("Main Camera", null, "MainCamera").At(6, 3, -9).AddComponent<Camera>();
		GameObject thumb = Make("Panel_Thumb", null, "ThumbPanel");
		thumb.AddComponent<Thumb>();
		Sound(thumb, "SFX_Skid");
		GameObject cars = Make("Scroll View_Cars");
		Car_Scroll scroll = cars.AddComponent<Car_Scroll>();
		Sound(cars);
		for (int i = 1; i <= 30; i++)
		{
			GameObject button = Make("Button_Car_" + i, cars);
			button.AddComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
			// Each handler is looked up by name on the Car_Scroll script, so button 7 calls
			// SelectCar7. If no method has that name, CreateDelegate throws while the scene is
			// being built.
			OnClick(button, (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), scroll, "SelectCar" + i));
		}
		// Lock images run from 2 to 30, so car 1 has none.
		for (int i = 2; i <= 30; i++) Make("Image_Lock_" + i, cars).AddComponent<Image>();
		// After the car list, whose Start brings in the car that this one's Start looks up.
		Make("Button_CarSelection").AddComponent<Button_CarSelection>();
		Label("Text_Price");
		Label("Text_Coins");
		Make("Image_Lock").AddComponent<Image>();
		GameObject facebookLock = Make("Facebook_Lock");
		facebookLock.AddComponent<Image>();
		OnClick(Make("Button_Buy"), scroll.BuyCar);
		FacebookManager facebook = Make("FacebookManager").AddComponent<FacebookManager>();
		// On the lock, so that a share is only offered while the Facebook car is shown locked.
		OnClick(Make("Button_Share", facebookLock), facebook.ShareGameLinkToFacebook);
		Back(b => b.DoThing);
	}

	// Track_1, Track_2 and Track_3 share one layout.
	static void Track()
	{
		Common();
		Make("Sun", null, "Sun").transform.eulerAngles = new Vector3(20, 60, 0);
		GameObject cam = Make("Main Camera", null, "MainCamera").At(0, 4, -8);
		cam.AddComponent<Camera>();
		Camera_Follow follow = cam.AddComponent<Camera_Follow>();
		follow.sunFacing = new Color(1f, 0.6f, 0.3f);
		follow.sunOpposite = new Color(0.3f, 0.5f, 1f);
		GameObject thumb = Make("Panel_Thumb", null, "ThumbPanel");
		thumb.AddComponent<Thumb>();
		Sound(thumb, "SFX_Skid");
		Label("Text_Distance", "0");
		Label("Text_FPS").gameObject.AddComponent<FPS_Counter>();
		// A closed loop through the start, numbered along the car's way.
		for (int i = 1; i <= 199; i++)
		{
			double angle = 2 * Math.PI * i / 199;
			Make("Waypoint_" + i.ToString("D3")).At(300 * (float)(1 - Math.Cos(angle)), 0.5f, -300 * (float)Math.Sin(angle)).AddComponent<Collider>();
		}
		Make("Wall", null, "Wall").At(0, 0, 400).AddComponent<Collider>();
		Make("Shadow_Car").AddComponent<Shadow_Car>();
		Make("My_Ads").AddComponent<My_Ads>();
		Make("Purchaser").AddComponent<Purchaser>();
		// The score panel and the pause panel each get a Button_Retry and a Button_Home, so a path
		// such as Panel_PauseMenu/Button_Home picks one of them.
		GameObject score = Make("Panel_ScoreMenu");
		Sound(score);
		Label("Text_Score", "", score);
		Label("Text_Coins", "", score);
		Label("Text_HighScore", "", score);
		RetryAndHome(score);
		// Here the remove-ads button has its own script instead of calling Purchaser, and
		// Purchaser hides any active object named Button_RemoveAds once a purchase completes.
		GameObject removeAds = Make("Button_RemoveAds", score);
		OnClick(removeAds, removeAds.AddComponent<Button_RemoveAds>().BuyRemoveAds);
		GameObject doubleCoins = Make("Button_DoubleCoins", score);
		OnClick(doubleCoins, doubleCoins.AddComponent<Button_DoubleCoins>().ShowRewardedAd);
		RetryAndHome(Make("Panel_PauseMenu"));
		Back(b => b.DoThing);
		// Added last, so its Awake and OnEnable come after those of every other object in the
		// scene.
		Make("Scene").AddComponent<Scene>();
	}

	static void RetryAndHome(GameObject panel)
	{
		GameObject retry = Make("Button_Retry", panel);
		OnClick(retry, retry.AddComponent<Button_Retry>().Reset);
		GameObject home = Make("Button_Home", panel);
		OnClick(home, home.AddComponent<Button_Home>().GoToHomeScreen);
	}

	static GameObject Car()
	{
		// The player root is tagged Player, raised to y 0.51 and turned 180 degrees so that its
		// forward is -z. Its collider sits on Body, tagged PlayerCol, under Helper/COM.
		GameObject car = Make("Prefab_Car", null, "Player").At(0, 0.51f, 0);
		car.transform.eulerAngles = new Vector3(0, 180, 0);
		car.AddComponent<Car_Movement>();
		car.AddComponent<Rigidbody>();
		Sound(car, "SFX_Engine");
		GameObject helper = Make("Helper", car);
		GameObject com = Make("COM", helper);
		Make("Cam_Rot_Target", com).At(0, 1, 4);
		Make("Cam_Pos_Target", com).At(0, 3, -8);
		Make("Trails", com);
		Make("Smoke", com).AddComponent<ParticleSystem>();
		Make("Body", com, "PlayerCol").AddComponent<Collider>();
		foreach (string wheel in wheels) Make(wheel, com, "Wheels");
		Make("TurnHelper", helper).At(0, 0, -6);
		foreach (string effect in new[] { "Explosion", "Sparks", "Parts" }) Make(effect, car).AddComponent<ParticleSystem>();
		return car;
	}

	static GameObject Coin()
	{
		GameObject coin = Make("Prefab_Coin", null, "Coin");
		coin.AddComponent<Coin>();
		Sound(coin, "SFX_Coin");
		coin.AddComponent<Collider>();
		return coin;
	}

	static GameObject Enemy()
	{
		GameObject enemy = Make("Prefab_Enemy");
		enemy.AddComponent<Enemy>();
		enemy.AddComponent<Rigidbody>();
		GameObject helper = Make("Helper_Enemy", enemy);
		// The enemy's engine sound is on Helper_Enemy, not on its root.
		Sound(helper, "SFX_Engine");
		Make("Explosion_Enemy", helper).AddComponent<ParticleSystem>();
		Make("Sparks_Enemy", helper).AddComponent<ParticleSystem>();
		foreach (string side in new[] { "Left", "Right" })
		{
			// Two turn helpers with colliders, at local x -3 and 3 and z -4.
			GameObject turn = Make("TurnHelper_Enemy_" + side, helper).At(side == "Left" ? -3 : 3, 0, -4);
			turn.AddComponent<Enemy_TurnHelper>();
			turn.AddComponent<Collider>();
		}
		GameObject com = Make("COM_Enemy", helper);
		Make("Body", com, "EnemyCol").AddComponent<Collider>();
		// Four body variants, Car_1 to Car_4, each with its own Parts_Enemy and wheels, so one
		// enemy holds four objects of each wheel name.
		for (int i = 1; i <= 4; i++)
		{
			GameObject body = Make("Car_" + i, com);
			Make("Parts_Enemy", body).AddComponent<ParticleSystem>();
			foreach (string wheel in wheels) Make(wheel, body);
		}
		return enemy;
	}
}
