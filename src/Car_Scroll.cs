/*
 * Runs a car-selection screen where tapping a car button either previews that car or, on a second
 * tap of an unlocked car, commits to it. Each SelectCarN method follows the same path: it sets the
 * shared carSelTemp id, updates the price label, swaps the car object tagged Player for that car's
 * prefab, animates the camera in, and then refreshes the lock overlay and the car material through
 * SetLocks (or SetFacebookLock for car 14). The string state blocks every selection while the
 * camera coroutine runs. BuyCar and UnlockFacebookCar act on whatever carSelTemp currently holds,
 * record the unlock on GameControl.control and save it. ConfirmSelection stores the choice in
 * PlayerPrefs and leaves for the track scene.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class Car_Scroll : MonoBehaviour {
	
	/// <summary>
	/// Found by tag in Start; its Setup is called again after every car swap so it runs against the
	/// newly spawned car.
	/// </summary>
	private Thumb thumbPanel;
	private Car_Movement carScript;
	/// <summary>
	/// Resting camera position captured in Start; CamAnim always tweens back to this point, so any
	/// camera placement done in the scene before Start becomes the target.
	/// </summary>
	private Vector3 camFinalPos;
	/// <summary>
	/// Start point of the current camera tween, chosen at random in CamAnim from two fixed
	/// positions.
	/// </summary>
	private Vector3 camInitPos;
	/// <summary>
	/// The scene's "Main Camera" object, looked up by name in Start; CamAnim moves this object
	/// directly.
	/// </summary>
	private GameObject cam;

	/// <summary>
	/// Only "idle" lets SelectCarN methods act; CamAnim sets "animatingCam" for one second and then
	/// restores "idle", so taps during the tween are dropped.
	/// </summary>
	private string state; // idle, animatingCam

	/// <summary>
	/// Id of the car currently shown, 1 to 30; it is the single input read by BuyCar, SetLocks,
	/// SetFacebookLock, UnlockFacebookCar and ConfirmSelection, so it must be assigned before any
	/// of them runs.
	/// </summary>
	public int carSelTemp;
	/// <summary>
	/// Found by object name in Start and set up again after each car swap, in the same order as
	/// thumbPanel.
	/// </summary>
	private Button_CarSelection carSelection;

	/// <summary>
	/// Shared padlock overlay for coin-locked cars; Start reassigns it by name and hides it, and
	/// SetLocks shows it only while carSelTemp is not in the unlocked list.
	/// </summary>
	public GameObject imageLock;
	/// <summary>
	/// Overlay shown instead of imageLock for car 14 while it is still locked; SetFacebookLock is
	/// the only place that turns it on.
	/// </summary>
	public GameObject facebookLock;
	/// <summary>
	/// Holds the car object created by the latest SelectCarN call; the car spawned in Start is not
	/// stored here.
	/// </summary>
	public GameObject instance;
	/// <summary>
	/// Material asset Materials/Car_N for the current car, reloaded by SetLocks, SetFacebookLock
	/// and BuyCar; changing its shader and texture affects every renderer that shares that asset.
	/// </summary>
	public Material tempMat;
	/// <summary>
	/// Price label, rebound by name in Start; each SelectCarN except car 1 and car 14 writes its
	/// own price into it.
	/// </summary>
	public UnityEngine.UI.Text carPrice;

	/// <summary>
	/// Prices for cars 2 to 30, one field per car; although public, Start overwrites all of them,
	/// so values set in the Inspector do not survive. Car 1 has no price and no purchase branch.
	/// </summary>
	public int carPrice2;
	public int carPrice3;
	public int carPrice4;
	public int carPrice5;
	public int carPrice6;
	public int carPrice7;
	public int carPrice8;
	public int carPrice9;
	public int carPrice10;
	public int carPrice11;
	public int carPrice12;
	public int carPrice13;
	public int carPrice14;
	public int carPrice15;
	public int carPrice16;
	public int carPrice17;
	public int carPrice18;
	public int carPrice19;
	public int carPrice20;
	public int carPrice21;
	public int carPrice22;
	public int carPrice23;
	public int carPrice24;
	public int carPrice25;
	public int carPrice26;
	public int carPrice27;
	public int carPrice28;
	public int carPrice29;
	public int carPrice30;

	/// <summary>
	/// Rebuilds the screen from saved state: finds the UI helpers, clears any leftover car, spawns
	/// the saved car, hides both lock overlays and loads the price table.
	/// </summary>
	void Start () {
		// GameObject.Find and FindGameObjectWithTag only return active objects, so these UI
		// objects must be active when the scene starts or the chained GetComponent call throws.
		thumbPanel = GameObject.FindGameObjectWithTag("ThumbPanel").GetComponent<Thumb>();
		carSelection = GameObject.Find("Button_CarSelection").GetComponent<Button_CarSelection>();

		// Removes a car carried over with the Player tag so only the one instantiated below
		// remains; DestroyImmediate takes effect at once rather than at the end of the frame.
		if(GameObject.FindGameObjectWithTag("Player") != null)
			DestroyImmediate(GameObject.FindGameObjectWithTag("Player"));

		// The camera's position at startup is kept as the end point for every later CamAnim tween.
		cam = GameObject.Find("Main Camera");
		camFinalPos = cam.transform.position;

		// Selections are accepted from the first frame because no tween is running yet.
		state = "idle";

		// Reads the car last saved by ConfirmSelection, falling back to car 1 on a first run.
		carSelTemp = PlayerPrefs.GetInt("SelectedCar", 1);

		// Spawns the prefab named by id, for example a saved value of 7 loads
		// Prefabs/Prefab_Car_7; the result is not assigned to instance.
		Instantiate(Resources.Load<GameObject>("Prefabs/Prefab_Car_" + carSelTemp));

		// Both Setup calls come after the car is instantiated, matching the order used in every
		// SelectCarN method.
		thumbPanel.Setup();
		carSelection.Setup();

		// Inspector references for the label and both overlays are replaced by name lookups here,
		// so renaming these scene objects breaks Start.
		carPrice = GameObject.Find("Text_Price").GetComponent<UnityEngine.UI.Text>();
		imageLock = GameObject.Find("Image_Lock");
		// The overlay starts hidden; it only appears after a SelectCarN call runs SetLocks, so the
		// car shown at startup has no padlock until a button is pressed.
		imageLock.SetActive(false);
		facebookLock = GameObject.Find("Facebook_Lock");
		facebookLock.SetActive(false);
		// Fixed price list; BuyCar compares the player's coins against the field matching
		// carSelTemp and subtracts it on success.
		carPrice2 = 2000;
		carPrice3 = 1000;
		carPrice4 = 3000;
		carPrice5 = 2200;
		carPrice6 = 3000;
		carPrice7 = 3200;
		carPrice8 = 3500;
		carPrice9 = 2500;
		carPrice10 = 4000;
		carPrice11 = 3500;
		carPrice12 = 2500;
		carPrice13 = 2200;
		carPrice14 = 2700;
		carPrice15 = 3000;
		carPrice16 = 3000;
		carPrice17 = 2600;
		carPrice18 = 3500;
		carPrice19 = 2000;
		carPrice20 = 2400;
		carPrice21 = 2700;
		carPrice22 = 2800;
		carPrice23 = 2900;
		carPrice24 = 2500;
		carPrice25 = 3100;
		carPrice26 = 3200;
		carPrice27 = 3300;
		carPrice28 = 3500;
		carPrice29 = 3800;
		carPrice30 = 4000;
	}

	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Plays whatever clip the caller just assigned, but only when the "SFX" preference is 1 (the
	/// default when unset); with sound off the clip is still swapped but never heard.
	/// </summary>
	public void PlaySound () {
		if (PlayerPrefs.GetInt ("SFX", 1) == 1) {
			GetComponent<AudioSource> ().Play ();
		}
	}

	/// <summary>
	/// Handles the button for car 30 and is the pattern every SelectCarN copies: a tap on the
	/// already shown, unlocked car confirms it, while any other tap previews car 30 with a 4000
	/// price label. Both paths end by refreshing the lock overlay.
	/// </summary>
	public void SelectCar30 () {	

		// Every tap is ignored while CamAnim is running, which also stops a double tap from
		// confirming a car halfway through its intro tween.
		if (state == "idle") {

			// GameObject.Find ignores inactive objects, so a per-car lock image that BuyCar or
			// UnlockFacebookCar has deactivated counts as absent; the second tap on a shown car
			// only confirms when no active Image_Lock_30 exists.
			if (carSelTemp == 30 && GameObject.Find ("Image_Lock_30") == null) {
				// Cars 3 and 5 to 30 all use the car 3 start clip; only cars 1, 2 and 4 have their
				// own.
				GetComponent<AudioSource>().clip = Resources.Load ("SFX/SFX_CAR_3_Start", typeof(AudioClip)) as AudioClip;
				PlaySound ();
				// Loads the track scene; LoadScene finishes on a later frame, so the SetLocks call
				// after this branch still runs first.
				ConfirmSelection ();
			}
			else{
				// Must be set before the lines below and SetLocks, which all read carSelTemp to
				// pick the prefab, material and lock state.
				carSelTemp = 30;
				// The label is written even when the car is already unlocked, so owned cars still
				// show their price.
				carPrice.text = (carPrice30).ToString ();

				// Removes the previously shown car before spawning the new one, so only one object
				// tagged Player exists when thumbPanel and carSelection are set up.
				DestroyImmediate (GameObject.FindWithTag ("Player"));
				// Loads the prefab by fixed path; each SelectCarN hard-codes its own number in
				// this string.
				instance = Instantiate (Resources.Load ("Prefabs/Prefab_Car_30", typeof(GameObject))) as GameObject;
				// Set-up is repeated on every swap so both panels run against the car that now
				// exists.
				thumbPanel.Setup ();
				carSelection.Setup ();

				// Flips state to "animatingCam" right away, so further taps are dropped for the
				// next second.
				StartCoroutine (CamAnim ());

				// The preview path uses the generic UI select clip, while the confirm path above
				// uses a car start clip.
				GetComponent<AudioSource> ().clip = Resources.Load ("SFX/SFX_UI_Select", typeof(AudioClip)) as AudioClip;
				PlaySound ();
			}		
			
			// Runs on both paths; on the preview path it shows or hides the padlock and switches
			// the car material between flat colour and textured.
			SetLocks ();
		}
	}

	/// <summary>
	/// Car 29 selection, same flow as car 30 with a 3800 price label.
	/// </summary>
	public void SelectCar29 () {	

		if (state == "idle") {

			if (carSelTemp == 29 && GameObject.Find ("Image_Lock_29") == null) {
				GetComponent<AudioSource>().clip = Resources.Load ("SFX/SFX_CAR_3_Start", typeof(AudioClip)) as AudioClip;
				PlaySound ();
				ConfirmSelection ();
			}
			else{
				carSelTemp = 29;
				carPrice.text = (carPrice29).ToString ();

				DestroyImmediate (GameObject.FindWithTag ("Player"));
				instance = Instantiate (Resources.Load ("Prefabs/Prefab_Car_29", typeof(GameObject))) as GameObject;
				thumbPanel.Setup ();
				carSelection.Setup ();

				StartCoroutine (CamAnim ());

				GetComponent<AudioSource> ().clip = Resources.Load ("SFX/SFX_UI_Select", typeof(AudioClip)) as AudioClip;
				PlaySound ();
			}		
			
			SetLocks ();
		}
	}

	/// <summary>
	/// Car 28 selection, price label 3500.
	/// </summary>
	public void SelectCar28 () {	

		if (state == "idle") {

			if (carSelTemp == 28 && GameObject.Find ("Image_Lock_28") == null) {
				GetComponent<AudioSource>().clip = Resources.Load ("SFX/SFX_CAR_3_Start", typeof(AudioClip)) as AudioClip;
				PlaySound ();
				ConfirmSelection ();
			}
			else{
				carSelTemp = 28;
				carPrice.text = (carPrice28).ToString ();

				DestroyImmediate (GameObject.FindWithTag ("Player"));
				instance = Instantiate (Resources.Load ("Prefabs/Prefab_Car_28", typeof(GameObject))) as GameObject;
				thumbPanel.Setup ();
				carSelection.Setup ();

				StartCoroutine (CamAnim ());

				GetComponent<AudioSource> ().clip = Resources.Load ("SFX/SFX_UI_Select", typeof(AudioClip)) as AudioClip;
				PlaySound ();
			}		
			
			SetLocks ();
		}
	}

	/// <summary>
	/// Car 27 selection, price label 3300.
	/// </summary>
	public void SelectCar27 () {	

		if (state == "idle") {

			if (carSelTemp == 27 && GameObject.Find ("Image_Lock_27") == null) {
				GetComponent<AudioSource>().clip = Resources.Load ("SFX/SFX_CAR_3_Start", typeof(AudioClip)) as AudioClip;
				PlaySound ();
				ConfirmSelection ();
			}
			else{
				carSelTemp = 27;
				carPrice.text = (carPrice27).ToString ();

				DestroyImmediate (GameObject.FindWithTag ("Player"));
				instance = Instantiate (Resources.Load ("Prefabs/Prefab_Car_27", typeof(GameObject))) as GameObject;
				thumbPanel.Setup ();
				carSelection.Setup ();

				StartCoroutine (CamAnim ());

				GetComponent<AudioSource> ().clip = Resources.Load ("SFX/SFX_UI_Select", typeof(AudioClip)) as AudioClip;
				PlaySound ();
			}		
			
			SetLocks ();
		}
	}

	/// <summary>
	/// Car 26 selection, price label 3200.
	/// </summary>
	public void SelectCar26 () {	

		if (state == "idle") {

			if (carSelTemp == 26 && GameObject.Find ("Image_Lock_26") == null) {
				GetComponent<AudioSource>().clip = Resources.Load ("SFX/SFX_CAR_3_Start", typeof(AudioClip)) as AudioClip;
				PlaySound ();
				ConfirmSelection ();
			}
			else{
				carSelTemp = 26;
				carPrice.text = (carPrice26).ToString ();

				DestroyImmediate (GameObject.FindWithTag ("Player"));
				instance = Instantiate (Resources.Load ("Prefabs/Prefab_Car_26", typeof(GameObject))) as GameObject;
				thumbPanel.Setup ();
				carSelection.Setup ();

				StartCoroutine (CamAnim ());

				GetComponent<AudioSource> ().clip = Resources.Load ("SFX/SFX_UI_Select", typeof(AudioClip)) as AudioClip;
				PlaySound ();
			}		
			
			SetLocks ();
		}
	}

	/// <summary>
	/// Car 25 selection, price label 3100.
	/// </summary>
	public void SelectCar25 () {	

		if (state == "idle") {

			if (carSelTemp == 25 && GameObject.Find ("Image_Lock_25") == null) {
				GetComponent<AudioSource>().clip = Resources.Load ("SFX/SFX_CAR_3_Start", typeof(AudioClip)) as AudioClip;
				PlaySound ();
				ConfirmSelection ();
			}
			else{
				carSelTemp = 25;
				carPrice.text = (carPrice25).ToString ();

				DestroyImmediate (GameObject.FindWithTag ("Player"));
				instance = Instantiate (Resources.Load ("Prefabs/Prefab_Car_25", typeof(GameObject))) as GameObject;
				thumbPanel.Setup ();
				carSelection.Setup ();

				StartCoroutine (CamAnim ());

				GetComponent<AudioSource> ().clip = Resources.Load ("SFX/SFX_UI_Select", typeof(AudioClip)) as AudioClip;
				PlaySound ();
			}		
			
			SetLocks ();
		}
	}
	
	/// <summary>
	/// Car 24 selection, price label 2500.
	/// </summary>
	public void SelectCar24 () {	

		if (state == "idle") {

			if (carSelTemp == 24 && GameObject.Find ("Image_Lock_24") == null) {
				GetComponent<AudioSource>().clip = Resources.Load ("SFX/SFX_CAR_3_Start", typeof(AudioClip)) as AudioClip;
				PlaySound ();
				ConfirmSelection ();
			}
			else{
				carSelTemp = 24;
				carPrice.text = (carPrice24).ToString ();

				DestroyImmediate (GameObject.FindWithTag ("Player"));
				instance = Instantiate (Resources.Load ("Prefabs/Prefab_Car_24", typeof(GameObject))) as GameObject;
				thumbPanel.Setup ();
				carSelection.Setup ();

				StartCoroutine (CamAnim ());

				GetComponent<AudioSource> ().clip = Resources.Load ("SFX/SFX_UI_Select", typeof(AudioClip)) as AudioClip;
				PlaySound ();
			}		
			
			SetLocks ();
		}
	}

	/// <summary>
	/// Car 23 selection, price label 2900.
	/// </summary>
	public void SelectCar23 () {	

		if (state == "idle") {

			if (carSelTemp == 23 && GameObject.Find ("Image_Lock_23") == null) {
				GetComponent<AudioSource>().clip = Resources.Load ("SFX/SFX_CAR_3_Start", typeof(AudioClip)) as AudioClip;
				PlaySound ();
				ConfirmSelection ();
			}
			else{
				carSelTemp = 23;
				carPrice.text = (carPrice23).ToString ();

				DestroyImmediate (GameObject.FindWithTag ("Player"));
				instance = Instantiate (Resources.Load ("Prefabs/Prefab_Car_23", typeof(GameObject))) as GameObject;
				thumbPanel.Setup ();
				carSelection.Setup ();

				StartCoroutine (CamAnim ());

				GetComponent<AudioSource> ().clip = Resources.Load ("SFX/SFX_UI_Select", typeof(AudioClip)) as AudioClip;
				PlaySound ();
			}		
			
			SetLocks ();
		}
	}

	/// <summary>
	/// Car 22 selection, price label 2800.
	/// </summary>
	public void SelectCar22 () {	

		if (state == "idle") {

			if (carSelTemp == 22 && GameObject.Find ("Image_Lock_22") == null) {
				GetComponent<AudioSource>().clip = Resources.Load ("SFX/SFX_CAR_3_Start", typeof(AudioClip)) as AudioClip;
				PlaySound ();
				ConfirmSelection ();
			}
			else{
				carSelTemp = 22;
				carPrice.text = (carPrice22).ToString ();

				DestroyImmediate (GameObject.FindWithTag ("Player"));
				instance = Instantiate (Resources.Load ("Prefabs/Prefab_Car_22", typeof(GameObject))) as GameObject;
				thumbPanel.Setup ();
				carSelection.Setup ();

				StartCoroutine (CamAnim ());

				GetComponent<AudioSource> ().clip = Resources.Load ("SFX/SFX_UI_Select", typeof(AudioClip)) as AudioClip;
				PlaySound ();
			}		
			
			SetLocks ();
		}
	}

	/// <summary>
	/// Car 21 selection, price label 2700.
	/// </summary>
	public void SelectCar21 () {	

		if (state == "idle") {

			if (carSelTemp == 21 && GameObject.Find ("Image_Lock_21") == null) {
				GetComponent<AudioSource>().clip = Resources.Load ("SFX/SFX_CAR_3_Start", typeof(AudioClip)) as AudioClip;
				PlaySound ();
				ConfirmSelection ();
			}
			else{
				carSelTemp = 21;
				carPrice.text = (carPrice21).ToString ();

				DestroyImmediate (GameObject.FindWithTag ("Player"));
				instance = Instantiate (Resources.Load ("Prefabs/Prefab_Car_21", typeof(GameObject))) as GameObject;
				thumbPanel.Setup ();
				carSelection.Setup ();

				StartCoroutine (CamAnim ());

				GetComponent<AudioSource> ().clip = Resources.Load ("SFX/SFX_UI_Select", typeof(AudioClip)) as AudioClip;
				PlaySound ();
			}		
			
			SetLocks ();
		}
	}

	/// <summary>
	/// Car 20 selection, price label 2400.
	/// </summary>
	public void SelectCar20 () {	

		if (state == "idle") {

			if (carSelTemp == 20 && GameObject.Find ("Image_Lock_20") == null) {
				GetComponent<AudioSource>().clip = Resources.Load ("SFX/SFX_CAR_3_Start", typeof(AudioClip)) as AudioClip;
				PlaySound ();
				ConfirmSelection ();
			}
			else{
				carSelTemp = 20;
				carPrice.text = (carPrice20).ToString ();

				DestroyImmediate (GameObject.FindWithTag ("Player"));
				instance = Instantiate (Resources.Load ("Prefabs/Prefab_Car_20", typeof(GameObject))) as GameObject;
				thumbPanel.Setup ();
				carSelection.Setup ();

				StartCoroutine (CamAnim ());

				GetComponent<AudioSource> ().clip = Resources.Load ("SFX/SFX_UI_Select", typeof(AudioClip)) as AudioClip;
				PlaySound ();
			}		
			
			SetLocks ();
		}
	}

	/// <summary>
	/// Car 19 selection, price label 2000.
	/// </summary>
	public void SelectCar19 () {	

		if (state == "idle") {

			if (carSelTemp == 19 && GameObject.Find ("Image_Lock_19") == null) {
				GetComponent<AudioSource>().clip = Resources.Load ("SFX/SFX_CAR_3_Start", typeof(AudioClip)) as AudioClip;
				PlaySound ();
				ConfirmSelection ();
			}
			else{
				carSelTemp = 19;
				carPrice.text = (carPrice19).ToString ();

				DestroyImmediate (GameObject.FindWithTag ("Player"));
				instance = Instantiate (Resources.Load ("Prefabs/Prefab_Car_19", typeof(GameObject))) as GameObject;
				thumbPanel.Setup ();
				carSelection.Setup ();

				StartCoroutine (CamAnim ());

				GetComponent<AudioSource> ().clip = Resources.Load ("SFX/SFX_UI_Select", typeof(AudioClip)) as AudioClip;
				PlaySound ();
			}		
			
			SetLocks ();
		}
	}

	/// <summary>
	/// Car 18 selection, price label 3500.
	/// </summary>
	public void SelectCar18 () {	

		if (state == "idle") {

			if (carSelTemp == 18 && GameObject.Find ("Image_Lock_18") == null) {
				GetComponent<AudioSource>().clip = Resources.Load ("SFX/SFX_CAR_3_Start", typeof(AudioClip)) as AudioClip;
				PlaySound ();
				ConfirmSelection ();
			}
			else{
				carSelTemp = 18;
				carPrice.text = (carPrice18).ToString ();

				DestroyImmediate (GameObject.FindWithTag ("Player"));
				instance = Instantiate (Resources.Load ("Prefabs/Prefab_Car_18", typeof(GameObject))) as GameObject;
				thumbPanel.Setup ();
				carSelection.Setup ();

				StartCoroutine (CamAnim ());

				GetComponent<AudioSource> ().clip = Resources.Load ("SFX/SFX_UI_Select", typeof(AudioClip)) as AudioClip;
				PlaySound ();
			}		
			
			SetLocks ();
		}
	}

	/// <summary>
	/// Car 17 selection, price label 2600.
	/// </summary>
	public void SelectCar17 () {	

		if (state == "idle") {

			if (carSelTemp == 17 && GameObject.Find ("Image_Lock_17") == null) {
				GetComponent<AudioSource>().clip = Resources.Load ("SFX/SFX_CAR_3_Start", typeof(AudioClip)) as AudioClip;
				PlaySound ();
				ConfirmSelection ();
			}
			else{
				carSelTemp = 17;
				carPrice.text = (carPrice17).ToString ();

				DestroyImmediate (GameObject.FindWithTag ("Player"));
				instance = Instantiate (Resources.Load ("Prefabs/Prefab_Car_17", typeof(GameObject))) as GameObject;
				thumbPanel.Setup ();
				carSelection.Setup ();

				StartCoroutine (CamAnim ());

				GetComponent<AudioSource> ().clip = Resources.Load ("SFX/SFX_UI_Select", typeof(AudioClip)) as AudioClip;
				PlaySound ();
			}		
			
			SetLocks ();
		}
	}

	/// <summary>
	/// Car 16 selection, price label 3000.
	/// </summary>
	public void SelectCar16 () {	

		if (state == "idle") {

			if (carSelTemp == 16 && GameObject.Find ("Image_Lock_16") == null) {
				GetComponent<AudioSource>().clip = Resources.Load ("SFX/SFX_CAR_3_Start", typeof(AudioClip)) as AudioClip;
				PlaySound ();
				ConfirmSelection ();
			}
			else{
				carSelTemp = 16;
				carPrice.text = (carPrice16).ToString ();

				DestroyImmediate (GameObject.FindWithTag ("Player"));
				instance = Instantiate (Resources.Load ("Prefabs/Prefab_Car_16", typeof(GameObject))) as GameObject;
				thumbPanel.Setup ();
				carSelection.Setup ();

				StartCoroutine (CamAnim ());

				GetComponent<AudioSource> ().clip = Resources.Load ("SFX/SFX_UI_Select", typeof(AudioClip)) as AudioClip;
				PlaySound ();
			}		
			
			SetLocks ();
		}
	}

	/// <summary>
	/// Car 15 selection, price label 3000.
	/// </summary>
	public void SelectCar15 () {	

		if (state == "idle") {

			if (carSelTemp == 15 && GameObject.Find ("Image_Lock_15") == null) {
				GetComponent<AudioSource>().clip = Resources.Load ("SFX/SFX_CAR_3_Start", typeof(AudioClip)) as AudioClip;
				PlaySound ();
				ConfirmSelection ();
			}
			else{
				carSelTemp = 15;
				carPrice.text = (carPrice15).ToString ();

				DestroyImmediate (GameObject.FindWithTag ("Player"));
				instance = Instantiate (Resources.Load ("Prefabs/Prefab_Car_15", typeof(GameObject))) as GameObject;
				thumbPanel.Setup ();
				carSelection.Setup ();

				StartCoroutine (CamAnim ());

				GetComponent<AudioSource> ().clip = Resources.Load ("SFX/SFX_UI_Select", typeof(AudioClip)) as AudioClip;
				PlaySound ();
			}		
			
			SetLocks ();
		}
	}

	/// <summary>
	/// Car 14 selection; it differs from the other cars in that it leaves the price label showing
	/// whatever the previous car set and ends with SetFacebookLock instead of SetLocks.
	/// </summary>
	public void SelectCar14 () {	

		if (state == "idle") {

			if (carSelTemp == 14 && GameObject.Find ("Image_Lock_14") == null) {
				GetComponent<AudioSource>().clip = Resources.Load ("SFX/SFX_CAR_3_Start", typeof(AudioClip)) as AudioClip;
				PlaySound ();
				ConfirmSelection ();
			}
			else{
				// No price is written here, so after previewing car 14 the label still reads the
				// last car's price, or the Inspector text if no priced car was chosen yet.
				carSelTemp = 14;

				DestroyImmediate (GameObject.FindWithTag ("Player"));
				instance = Instantiate (Resources.Load ("Prefabs/Prefab_Car_14", typeof(GameObject))) as GameObject;
				thumbPanel.Setup ();
				carSelection.Setup ();

				StartCoroutine (CamAnim ());

				GetComponent<AudioSource> ().clip = Resources.Load ("SFX/SFX_UI_Select", typeof(AudioClip)) as AudioClip;
				PlaySound ();
			}		
			
			// Shows the facebookLock overlay rather than the coin padlock while car 14 is not in
			// the unlocked list; UnlockFacebookCar is what clears it.
			SetFacebookLock ();
		}
	}

	/// <summary>
	/// Car 13 selection, price label 2200.
	/// </summary>
	public void SelectCar13 () {	

		if (state == "idle") {

			if (carSelTemp == 13 && GameObject.Find ("Image_Lock_13") == null) {
				GetComponent<AudioSource>().clip = Resources.Load ("SFX/SFX_CAR_3_Start", typeof(AudioClip)) as AudioClip;
				PlaySound ();
				ConfirmSelection ();
			}
			else{
				carSelTemp = 13;
				carPrice.text = (carPrice13).ToString ();

				DestroyImmediate (GameObject.FindWithTag ("Player"));
				instance = Instantiate (Resources.Load ("Prefabs/Prefab_Car_13", typeof(GameObject))) as GameObject;
				thumbPanel.Setup ();
				carSelection.Setup ();

				StartCoroutine (CamAnim ());

				GetComponent<AudioSource> ().clip = Resources.Load ("SFX/SFX_UI_Select", typeof(AudioClip)) as AudioClip;
				PlaySound ();
			}		
			
			SetLocks ();
		}
	}

	/// <summary>
	/// Car 12 selection, price label 2500.
	/// </summary>
	public void SelectCar12 () {	

		if (state == "idle") {

			if (carSelTemp == 12 && GameObject.Find ("Image_Lock_12") == null) {
				GetComponent<AudioSource>().clip = Resources.Load ("SFX/SFX_CAR_3_Start", typeof(AudioClip)) as AudioClip;
				PlaySound ();
				ConfirmSelection ();
			}
			else{
				carSelTemp = 12;
				carPrice.text = (carPrice12).ToString ();

				DestroyImmediate (GameObject.FindWithTag ("Player"));
				instance = Instantiate (Resources.Load ("Prefabs/Prefab_Car_12", typeof(GameObject))) as GameObject;
				thumbPanel.Setup ();
				carSelection.Setup ();

				StartCoroutine (CamAnim ());

				GetComponent<AudioSource> ().clip = Resources.Load ("SFX/SFX_UI_Select", typeof(AudioClip)) as AudioClip;
				PlaySound ();
			}		
			
			SetLocks ();
		}
	}

	/// <summary>
	/// Car 11 selection, price label 3500.
	/// </summary>
	public void SelectCar11 () {	

		if (state == "idle") {

			if (carSelTemp == 11 && GameObject.Find ("Image_Lock_11") == null) {
				GetComponent<AudioSource>().clip = Resources.Load ("SFX/SFX_CAR_3_Start", typeof(AudioClip)) as AudioClip;
				PlaySound ();
				ConfirmSelection ();
			}
			else{
				carSelTemp = 11;
				carPrice.text = (carPrice11).ToString ();

				DestroyImmediate (GameObject.FindWithTag ("Player"));
				instance = Instantiate (Resources.Load ("Prefabs/Prefab_Car_11", typeof(GameObject))) as GameObject;
				thumbPanel.Setup ();
				carSelection.Setup ();

				StartCoroutine (CamAnim ());

				GetComponent<AudioSource> ().clip = Resources.Load ("SFX/SFX_UI_Select", typeof(AudioClip)) as AudioClip;
				PlaySound ();
			}		
			
			SetLocks ();
		}
	}

	/// <summary>
	/// Car 10 selection, price label 4000.
	/// </summary>
	public void SelectCar10 () {	

		if (state == "idle") {

			if (carSelTemp == 10 && GameObject.Find ("Image_Lock_10") == null) {
				GetComponent<AudioSource>().clip = Resources.Load ("SFX/SFX_CAR_3_Start", typeof(AudioClip)) as AudioClip;
				PlaySound ();
				ConfirmSelection ();
			}
			else{
				carSelTemp = 10;
				carPrice.text = (carPrice10).ToString ();

				DestroyImmediate (GameObject.FindWithTag ("Player"));
				instance = Instantiate (Resources.Load ("Prefabs/Prefab_Car_10", typeof(GameObject))) as GameObject;
				thumbPanel.Setup ();
				carSelection.Setup ();

				StartCoroutine (CamAnim ());

				GetComponent<AudioSource> ().clip = Resources.Load ("SFX/SFX_UI_Select", typeof(AudioClip)) as AudioClip;
				PlaySound ();
			}		
			
			SetLocks ();
		}
	}

	/// <summary>
	/// Car 9 selection, price label 2500.
	/// </summary>
	public void SelectCar9 () {	

		if (state == "idle") {

			if (carSelTemp == 9 && GameObject.Find ("Image_Lock_9") == null) {
				GetComponent<AudioSource>().clip = Resources.Load ("SFX/SFX_CAR_3_Start", typeof(AudioClip)) as AudioClip;
				PlaySound ();
				ConfirmSelection ();
			}
			else{
				carSelTemp = 9;
				carPrice.text = (carPrice9).ToString ();

				DestroyImmediate (GameObject.FindWithTag ("Player"));
				instance = Instantiate (Resources.Load ("Prefabs/Prefab_Car_9", typeof(GameObject))) as GameObject;
				thumbPanel.Setup ();
				carSelection.Setup ();

				StartCoroutine (CamAnim ());

				GetComponent<AudioSource> ().clip = Resources.Load ("SFX/SFX_UI_Select", typeof(AudioClip)) as AudioClip;
				PlaySound ();
			}		
			
			SetLocks ();
		}
	}

	/// <summary>
	/// Car 8 selection, price label 3500.
	/// </summary>
	public void SelectCar8 () {	

		if (state == "idle") {

			if (carSelTemp == 8 && GameObject.Find ("Image_Lock_8") == null) {
				GetComponent<AudioSource>().clip = Resources.Load ("SFX/SFX_CAR_3_Start", typeof(AudioClip)) as AudioClip;
				PlaySound ();
				ConfirmSelection ();
			}
			else{
				carSelTemp = 8;
				carPrice.text = (carPrice8).ToString ();

				DestroyImmediate (GameObject.FindWithTag ("Player"));
				instance = Instantiate (Resources.Load ("Prefabs/Prefab_Car_8", typeof(GameObject))) as GameObject;
				thumbPanel.Setup ();
				carSelection.Setup ();

				StartCoroutine (CamAnim ());

				GetComponent<AudioSource> ().clip = Resources.Load ("SFX/SFX_UI_Select", typeof(AudioClip)) as AudioClip;
				PlaySound ();
			}		
			
			SetLocks ();
		}
	}

	/// <summary>
	/// Car 7 selection, price label 3200.
	/// </summary>
	public void SelectCar7 () {	

		if (state == "idle") {

			if (carSelTemp == 7 && GameObject.Find ("Image_Lock_7") == null) {
				GetComponent<AudioSource>().clip = Resources.Load ("SFX/SFX_CAR_3_Start", typeof(AudioClip)) as AudioClip;
				PlaySound ();
				ConfirmSelection ();
			}
			else{
				carSelTemp = 7;
				carPrice.text = (carPrice7).ToString ();

				DestroyImmediate (GameObject.FindWithTag ("Player"));
				instance = Instantiate (Resources.Load ("Prefabs/Prefab_Car_7", typeof(GameObject))) as GameObject;
				thumbPanel.Setup ();
				carSelection.Setup ();

				StartCoroutine (CamAnim ());

				GetComponent<AudioSource> ().clip = Resources.Load ("SFX/SFX_UI_Select", typeof(AudioClip)) as AudioClip;
				PlaySound ();
			}		
			
			SetLocks ();
		}
	}

	/// <summary>
	/// Car 6 selection, price label 3000.
	/// </summary>
	public void SelectCar6 () {	

		if (state == "idle") {

			if (carSelTemp == 6 && GameObject.Find ("Image_Lock_6") == null) {
				GetComponent<AudioSource>().clip = Resources.Load ("SFX/SFX_CAR_3_Start", typeof(AudioClip)) as AudioClip;
				PlaySound ();
				ConfirmSelection ();
			}
			else{
				carSelTemp = 6;
				carPrice.text = (carPrice6).ToString ();

				DestroyImmediate (GameObject.FindWithTag ("Player"));
				instance = Instantiate (Resources.Load ("Prefabs/Prefab_Car_6", typeof(GameObject))) as GameObject;
				thumbPanel.Setup ();
				carSelection.Setup ();

				StartCoroutine (CamAnim ());

				GetComponent<AudioSource> ().clip = Resources.Load ("SFX/SFX_UI_Select", typeof(AudioClip)) as AudioClip;
				PlaySound ();
			}		
			
			SetLocks ();
		}
	}

	/// <summary>
	/// Car 5 selection, price label 2200.
	/// </summary>
	public void SelectCar5 () {	

		if (state == "idle") {

			if (carSelTemp == 5 && GameObject.Find ("Image_Lock_5") == null) {
				GetComponent<AudioSource>().clip = Resources.Load ("SFX/SFX_CAR_3_Start", typeof(AudioClip)) as AudioClip;
				PlaySound ();
				ConfirmSelection ();
			}
			else{
				carSelTemp = 5;
				carPrice.text = (carPrice5).ToString ();

				DestroyImmediate (GameObject.FindWithTag ("Player"));
				instance = Instantiate (Resources.Load ("Prefabs/Prefab_Car_5", typeof(GameObject))) as GameObject;
				thumbPanel.Setup ();
				carSelection.Setup ();

				StartCoroutine (CamAnim ());

				GetComponent<AudioSource> ().clip = Resources.Load ("SFX/SFX_UI_Select", typeof(AudioClip)) as AudioClip;
				PlaySound ();
			}		
			
			SetLocks ();
		}
	}

	/// <summary>
	/// Car 3 selection, price label 1000, the lowest in the table.
	/// </summary>
	public void SelectCar3 () {	

		if (state == "idle") {

			if (carSelTemp == 3 && GameObject.Find ("Image_Lock_3") == null) {
				// This is the car whose start clip the higher-numbered cars reuse.
				GetComponent<AudioSource>().clip = Resources.Load ("SFX/SFX_CAR_3_Start", typeof(AudioClip)) as AudioClip;
				PlaySound ();
				ConfirmSelection ();
			}
			else{
				carSelTemp = 3;
				carPrice.text = (carPrice3).ToString ();

				DestroyImmediate (GameObject.FindWithTag ("Player"));
				instance = Instantiate (Resources.Load ("Prefabs/Prefab_Car_3", typeof(GameObject))) as GameObject;
				thumbPanel.Setup ();
				carSelection.Setup ();

				StartCoroutine (CamAnim ());

				GetComponent<AudioSource> ().clip = Resources.Load ("SFX/SFX_UI_Select", typeof(AudioClip)) as AudioClip;
				PlaySound ();
			}		
			
			SetLocks ();
		}
	}

	/// <summary>
	/// Car 1 selection; like car 14 it has no price field and does not touch the price label.
	/// </summary>
	public void SelectCar1 () {
		if (state == "idle") {
			if (carSelTemp == 1 && GameObject.Find ("Image_Lock_1") == null) {
				// Confirms car 1 with its own start clip when no active Image_Lock_1 exists.
				GetComponent<AudioSource>().clip = Resources.Load ("SFX/SFX_CAR_1_Start", typeof(AudioClip)) as AudioClip;
				PlaySound ();
				ConfirmSelection ();
			}
			else{
				// The label keeps the previous car's price after switching to car 1.
				carSelTemp = 1;
				DestroyImmediate (GameObject.FindWithTag ("Player"));
				instance = Instantiate (Resources.Load ("Prefabs/Prefab_Car_1", typeof(GameObject))) as GameObject;
				thumbPanel.Setup ();
				carSelection.Setup ();

				StartCoroutine (CamAnim ());

				GetComponent<AudioSource> ().clip = Resources.Load ("SFX/SFX_UI_Select", typeof(AudioClip)) as AudioClip;
				PlaySound ();
			}			
			
			// SetLocks decides the overlay from the unlocked list, so car 1 only shows no padlock
			// if it is in that list.
			SetLocks ();
		}
	}

	/// <summary>
	/// Car 2 selection, price label 2000, with its own start clip on confirm.
	/// </summary>
	public void SelectCar2 () {	

		if (state == "idle") {

			if (carSelTemp == 2 && GameObject.Find ("Image_Lock_2") == null) {
				GetComponent<AudioSource>().clip = Resources.Load ("SFX/SFX_CAR_2_Start", typeof(AudioClip)) as AudioClip;
				PlaySound ();
				ConfirmSelection ();
			}
			else{
				carSelTemp = 2;
				carPrice.text = (carPrice2).ToString ();

				DestroyImmediate (GameObject.FindWithTag ("Player"));
				instance = Instantiate (Resources.Load ("Prefabs/Prefab_Car_2", typeof(GameObject))) as GameObject;
				thumbPanel.Setup ();
				carSelection.Setup ();

				StartCoroutine (CamAnim ());

				GetComponent<AudioSource> ().clip = Resources.Load ("SFX/SFX_UI_Select", typeof(AudioClip)) as AudioClip;
				PlaySound ();
			}		
			
			SetLocks ();
		}
	}

	/// <summary>
	/// Car 4 selection, price label 3000, with its own start clip on confirm.
	/// </summary>
	public void SelectCar4 () {	

		if (state == "idle") {

			if (carSelTemp == 4 && GameObject.Find ("Image_Lock_4") == null) {
				GetComponent<AudioSource>().clip = Resources.Load ("SFX/SFX_CAR_4_Start", typeof(AudioClip)) as AudioClip;
				PlaySound ();
				ConfirmSelection ();
			}
			else{
				carSelTemp = 4;
				carPrice.text = (carPrice4).ToString ();

				DestroyImmediate (GameObject.FindWithTag ("Player"));
				instance = Instantiate (Resources.Load ("Prefabs/Prefab_Car_4", typeof(GameObject))) as GameObject;
				thumbPanel.Setup ();
				carSelection.Setup ();

				StartCoroutine (CamAnim ());

				GetComponent<AudioSource> ().clip = Resources.Load ("SFX/SFX_UI_Select", typeof(AudioClip)) as AudioClip;
				PlaySound ();
			}		

			SetLocks ();
		}

	}

	/// <summary>
	/// Buys the car in carSelTemp with coins: when the balance covers the price it deducts it,
	/// hides the lock images, updates the coin label, adds the id to the unlocked list, switches
	/// the material to textured, whitens the car's button and saves. Unlike SelectCarN it has no
	/// state guard.
	/// </summary>
	public void BuyCar () {	

		// Loads the material here rather than trusting the value left by SetLocks, so the texture
		// swap below always targets the current car.
		tempMat = Resources.Load ("Materials/Car_" + (carSelTemp).ToString(), typeof(Material)) as Material;
		// The purchase sound plays before the coin check, so it is heard even when the balance is
		// too low and nothing is bought.
		GetComponent<AudioSource>().clip = Resources.Load ("SFX/SFX_UI_Purchase", typeof(AudioClip)) as AudioClip;
		PlaySound ();

		// PARA CADA COCHE COMPRADO
		if (carSelTemp == 3) {
			// A failed check changes nothing; car 1 has no branch, so BuyCar with carSelTemp 1
			// only plays the sound.
			if (GameControl.control.coins >= carPrice3) {
				// The price is subtracted once per successful call, e.g. 1500 coins for car 3 at
				// 1000 leaves 500.
				GameControl.control.coins = GameControl.control.coins - carPrice3;
				// Hides this car's own lock image, which is what lets the next tap on the car pass
				// the GameObject.Find check in SelectCar3 and confirm it.
				GameObject.Find ("Image_Lock_" + (carSelTemp).ToString ()).gameObject.SetActive (false);
				// Refreshes the on-screen balance straight after the deduction so the label
				// matches GameControl.control.coins.
				GameObject.Find ("Text_Coins").GetComponent<UnityEngine.UI.Text> ().text = (GameControl.control.coins).ToString ();
				// Membership in this list is what SetLocks and SetFacebookLock test to decide
				// locked or unlocked.
				GameControl.control.carsUnlocked.Add (carSelTemp);
				// Hides the shared padlock now rather than waiting for the next SetLocks call.
				imageLock.gameObject.SetActive (false);
				// Switching from Unlit/Color to Unlit/Texture turns the flat-coloured locked look
				// into the textured owned look.
				tempMat.shader = Shader.Find ("Unlit/Texture");
				// Cars 2, 3 and 4 use their own texture; cars 5 to 30 use the shared palette
				// texture, the same split SetLocks applies with its id-at-most-4 test.
				tempMat.mainTexture = Resources.Load ("Textures/Car_3", typeof(Texture2D)) as Texture2D;
				// Sets the car's button image to white, by name Button_Car_N.
				GameObject.Find ("Button_Car_" + (carSelTemp).ToString ()).GetComponent<UnityEngine.UI.Image> ().color = Color.white;
				// Saves after all in-memory changes so the unlock and new balance persist
				// together.
				GameControl.control.LocalSave ();
			}
		} else if (carSelTemp == 2) {
			// Car 2 branch, price 2000, textured with Textures/Car_2.
			if (GameControl.control.coins >= carPrice2) {
				GameControl.control.coins = GameControl.control.coins - carPrice2;
				GameObject.Find ("Image_Lock_" + (carSelTemp).ToString ()).gameObject.SetActive (false);
				GameObject.Find ("Text_Coins").GetComponent<UnityEngine.UI.Text> ().text = (GameControl.control.coins).ToString ();
				GameControl.control.carsUnlocked.Add (carSelTemp);
				imageLock.gameObject.SetActive (false);
				tempMat.shader = Shader.Find ("Unlit/Texture");
				tempMat.mainTexture = Resources.Load ("Textures/Car_2", typeof(Texture2D)) as Texture2D;
				GameObject.Find ("Button_Car_" + (carSelTemp).ToString ()).GetComponent<UnityEngine.UI.Image> ().color = Color.white;
				GameControl.control.LocalSave ();
			}
		} else if (carSelTemp == 4) {
			// Car 4 branch, price 3000, the last car with its own texture.
			if (GameControl.control.coins >= carPrice4) {
				GameControl.control.coins = GameControl.control.coins - carPrice4;
				GameObject.Find ("Image_Lock_" + (carSelTemp).ToString ()).gameObject.SetActive (false);
				GameObject.Find ("Text_Coins").GetComponent<UnityEngine.UI.Text> ().text = (GameControl.control.coins).ToString ();
				GameControl.control.carsUnlocked.Add (carSelTemp);
				imageLock.gameObject.SetActive (false);
				tempMat.shader = Shader.Find ("Unlit/Texture");
				tempMat.mainTexture = Resources.Load ("Textures/Car_4", typeof(Texture2D)) as Texture2D;
				GameObject.Find ("Button_Car_" + (carSelTemp).ToString ()).GetComponent<UnityEngine.UI.Image> ().color = Color.white;
				GameControl.control.LocalSave ();
			}
		} else if (carSelTemp == 5) {
			// Car 5 branch, price 2200; from here on every branch uses Textures/PaletteTexture.
			if (GameControl.control.coins >= carPrice5) {
				GameControl.control.coins = GameControl.control.coins - carPrice5;
				GameObject.Find ("Image_Lock_" + (carSelTemp).ToString ()).gameObject.SetActive (false);
				GameObject.Find ("Text_Coins").GetComponent<UnityEngine.UI.Text> ().text = (GameControl.control.coins).ToString ();
				GameControl.control.carsUnlocked.Add (carSelTemp);
				imageLock.gameObject.SetActive (false);
				tempMat.shader = Shader.Find ("Unlit/Texture");
				tempMat.mainTexture = Resources.Load ("Textures/PaletteTexture", typeof(Texture2D)) as Texture2D;
				GameObject.Find ("Button_Car_" + (carSelTemp).ToString ()).GetComponent<UnityEngine.UI.Image> ().color = Color.white;
				GameControl.control.LocalSave ();
			}
		} else if (carSelTemp == 6) {
			if (GameControl.control.coins >= carPrice6) {
				GameControl.control.coins = GameControl.control.coins - carPrice6;
				GameObject.Find ("Image_Lock_" + (carSelTemp).ToString ()).gameObject.SetActive (false);
				GameObject.Find ("Text_Coins").GetComponent<UnityEngine.UI.Text> ().text = (GameControl.control.coins).ToString ();
				GameControl.control.carsUnlocked.Add (carSelTemp);
				imageLock.gameObject.SetActive (false);
				tempMat.shader = Shader.Find ("Unlit/Texture");
				tempMat.mainTexture = Resources.Load ("Textures/PaletteTexture", typeof(Texture2D)) as Texture2D;
				GameObject.Find ("Button_Car_" + (carSelTemp).ToString ()).GetComponent<UnityEngine.UI.Image> ().color = Color.white;
				GameControl.control.LocalSave ();
			}
		} else if (carSelTemp == 7) {
			if (GameControl.control.coins >= carPrice7) {
				GameControl.control.coins = GameControl.control.coins - carPrice7;
				GameObject.Find ("Image_Lock_" + (carSelTemp).ToString ()).gameObject.SetActive (false);
				GameObject.Find ("Text_Coins").GetComponent<UnityEngine.UI.Text> ().text = (GameControl.control.coins).ToString ();
				GameControl.control.carsUnlocked.Add (carSelTemp);
				imageLock.gameObject.SetActive (false);
				tempMat.shader = Shader.Find ("Unlit/Texture");
				tempMat.mainTexture = Resources.Load ("Textures/PaletteTexture", typeof(Texture2D)) as Texture2D;
				GameObject.Find ("Button_Car_" + (carSelTemp).ToString ()).GetComponent<UnityEngine.UI.Image> ().color = Color.white;
				GameControl.control.LocalSave ();
			}
		} else if (carSelTemp == 8) {
			if (GameControl.control.coins >= carPrice8) {
				GameControl.control.coins = GameControl.control.coins - carPrice8;
				GameObject.Find ("Image_Lock_" + (carSelTemp).ToString ()).gameObject.SetActive (false);
				GameObject.Find ("Text_Coins").GetComponent<UnityEngine.UI.Text> ().text = (GameControl.control.coins).ToString ();
				GameControl.control.carsUnlocked.Add (carSelTemp);
				imageLock.gameObject.SetActive (false);
				tempMat.shader = Shader.Find ("Unlit/Texture");
				tempMat.mainTexture = Resources.Load ("Textures/PaletteTexture", typeof(Texture2D)) as Texture2D;
				GameObject.Find ("Button_Car_" + (carSelTemp).ToString ()).GetComponent<UnityEngine.UI.Image> ().color = Color.white;
				GameControl.control.LocalSave ();
			}
		} else if (carSelTemp == 9) {
			// Car 9 branch, price 2500: with exactly 2500 coins the >= check passes and the
			// balance drops to 0, while 2499 leaves everything unchanged.
			if (GameControl.control.coins >= carPrice9) {
				GameControl.control.coins = GameControl.control.coins - carPrice9;
				GameObject.Find ("Image_Lock_" + (carSelTemp).ToString ()).gameObject.SetActive (false);
				GameObject.Find ("Text_Coins").GetComponent<UnityEngine.UI.Text> ().text = (GameControl.control.coins).ToString ();
				GameControl.control.carsUnlocked.Add (carSelTemp);
				imageLock.gameObject.SetActive (false);
				tempMat.shader = Shader.Find ("Unlit/Texture");
				tempMat.mainTexture = Resources.Load ("Textures/PaletteTexture", typeof(Texture2D)) as Texture2D;
				GameObject.Find ("Button_Car_" + (carSelTemp).ToString ()).GetComponent<UnityEngine.UI.Image> ().color = Color.white;
				GameControl.control.LocalSave ();
			}
		} else if (carSelTemp == 10) {
			if (GameControl.control.coins >= carPrice10) {
				GameControl.control.coins = GameControl.control.coins - carPrice10;
				GameObject.Find ("Image_Lock_" + (carSelTemp).ToString ()).gameObject.SetActive (false);
				GameObject.Find ("Text_Coins").GetComponent<UnityEngine.UI.Text> ().text = (GameControl.control.coins).ToString ();
				GameControl.control.carsUnlocked.Add (carSelTemp);
				imageLock.gameObject.SetActive (false);
				tempMat.shader = Shader.Find ("Unlit/Texture");
				tempMat.mainTexture = Resources.Load ("Textures/PaletteTexture", typeof(Texture2D)) as Texture2D;
				GameObject.Find ("Button_Car_" + (carSelTemp).ToString ()).GetComponent<UnityEngine.UI.Image> ().color = Color.white;
				GameControl.control.LocalSave ();
			}
		} else if (carSelTemp == 11) {
			if (GameControl.control.coins >= carPrice11) {
				GameControl.control.coins = GameControl.control.coins - carPrice11;
				GameObject.Find ("Image_Lock_" + (carSelTemp).ToString ()).gameObject.SetActive (false);
				GameObject.Find ("Text_Coins").GetComponent<UnityEngine.UI.Text> ().text = (GameControl.control.coins).ToString ();
				GameControl.control.carsUnlocked.Add (carSelTemp);
				imageLock.gameObject.SetActive (false);
				tempMat.shader = Shader.Find ("Unlit/Texture");
				tempMat.mainTexture = Resources.Load ("Textures/PaletteTexture", typeof(Texture2D)) as Texture2D;
				GameObject.Find ("Button_Car_" + (carSelTemp).ToString ()).GetComponent<UnityEngine.UI.Image> ().color = Color.white;
				GameControl.control.LocalSave ();
			}
		} else if (carSelTemp == 12) {
			if (GameControl.control.coins >= carPrice12) {
				GameControl.control.coins = GameControl.control.coins - carPrice12;
				GameObject.Find ("Image_Lock_" + (carSelTemp).ToString ()).gameObject.SetActive (false);
				GameObject.Find ("Text_Coins").GetComponent<UnityEngine.UI.Text> ().text = (GameControl.control.coins).ToString ();
				GameControl.control.carsUnlocked.Add (carSelTemp);
				imageLock.gameObject.SetActive (false);
				tempMat.shader = Shader.Find ("Unlit/Texture");
				tempMat.mainTexture = Resources.Load ("Textures/PaletteTexture", typeof(Texture2D)) as Texture2D;
				GameObject.Find ("Button_Car_" + (carSelTemp).ToString ()).GetComponent<UnityEngine.UI.Image> ().color = Color.white;
				GameControl.control.LocalSave ();
			}
		} else if (carSelTemp == 13) {
			if (GameControl.control.coins >= carPrice13) {
				GameControl.control.coins = GameControl.control.coins - carPrice13;
				GameObject.Find ("Image_Lock_" + (carSelTemp).ToString ()).gameObject.SetActive (false);
				GameObject.Find ("Text_Coins").GetComponent<UnityEngine.UI.Text> ().text = (GameControl.control.coins).ToString ();
				GameControl.control.carsUnlocked.Add (carSelTemp);
				imageLock.gameObject.SetActive (false);
				tempMat.shader = Shader.Find ("Unlit/Texture");
				tempMat.mainTexture = Resources.Load ("Textures/PaletteTexture", typeof(Texture2D)) as Texture2D;
				GameObject.Find ("Button_Car_" + (carSelTemp).ToString ()).GetComponent<UnityEngine.UI.Image> ().color = Color.white;
				GameControl.control.LocalSave ();
			}
		} else if (carSelTemp == 14) {
			// Car 14 can also be bought with coins here at 2700, in addition to UnlockFacebookCar;
			// its lock image and padlock are hidden, but facebookLock is left as it was.
			if (GameControl.control.coins >= carPrice14) {
				GameControl.control.coins = GameControl.control.coins - carPrice14;
				GameObject.Find ("Image_Lock_" + (carSelTemp).ToString ()).gameObject.SetActive (false);
				GameObject.Find ("Text_Coins").GetComponent<UnityEngine.UI.Text> ().text = (GameControl.control.coins).ToString ();
				GameControl.control.carsUnlocked.Add (carSelTemp);
				imageLock.gameObject.SetActive (false);
				tempMat.shader = Shader.Find ("Unlit/Texture");
				tempMat.mainTexture = Resources.Load ("Textures/PaletteTexture", typeof(Texture2D)) as Texture2D;
				GameObject.Find ("Button_Car_" + (carSelTemp).ToString ()).GetComponent<UnityEngine.UI.Image> ().color = Color.white;
				GameControl.control.LocalSave ();
			}
		} else if (carSelTemp == 15) {
			if (GameControl.control.coins >= carPrice15) {
				GameControl.control.coins = GameControl.control.coins - carPrice15;
				GameObject.Find ("Image_Lock_" + (carSelTemp).ToString ()).gameObject.SetActive (false);
				GameObject.Find ("Text_Coins").GetComponent<UnityEngine.UI.Text> ().text = (GameControl.control.coins).ToString ();
				GameControl.control.carsUnlocked.Add (carSelTemp);
				imageLock.gameObject.SetActive (false);
				tempMat.shader = Shader.Find ("Unlit/Texture");
				tempMat.mainTexture = Resources.Load ("Textures/PaletteTexture", typeof(Texture2D)) as Texture2D;
				GameObject.Find ("Button_Car_" + (carSelTemp).ToString ()).GetComponent<UnityEngine.UI.Image> ().color = Color.white;
				GameControl.control.LocalSave ();
			}
		} else if (carSelTemp == 16) {
			if (GameControl.control.coins >= carPrice16) {
				GameControl.control.coins = GameControl.control.coins - carPrice16;
				GameObject.Find ("Image_Lock_" + (carSelTemp).ToString ()).gameObject.SetActive (false);
				GameObject.Find ("Text_Coins").GetComponent<UnityEngine.UI.Text> ().text = (GameControl.control.coins).ToString ();
				GameControl.control.carsUnlocked.Add (carSelTemp);
				imageLock.gameObject.SetActive (false);
				tempMat.shader = Shader.Find ("Unlit/Texture");
				tempMat.mainTexture = Resources.Load ("Textures/PaletteTexture", typeof(Texture2D)) as Texture2D;
				GameObject.Find ("Button_Car_" + (carSelTemp).ToString ()).GetComponent<UnityEngine.UI.Image> ().color = Color.white;
				GameControl.control.LocalSave ();
			}
		} else if (carSelTemp == 17) {
			if (GameControl.control.coins >= carPrice17) {
				GameControl.control.coins = GameControl.control.coins - carPrice17;
				GameObject.Find ("Image_Lock_" + (carSelTemp).ToString ()).gameObject.SetActive (false);
				GameObject.Find ("Text_Coins").GetComponent<UnityEngine.UI.Text> ().text = (GameControl.control.coins).ToString ();
				GameControl.control.carsUnlocked.Add (carSelTemp);
				imageLock.gameObject.SetActive (false);
				tempMat.shader = Shader.Find ("Unlit/Texture");
				tempMat.mainTexture = Resources.Load ("Textures/PaletteTexture", typeof(Texture2D)) as Texture2D;
				GameObject.Find ("Button_Car_" + (carSelTemp).ToString ()).GetComponent<UnityEngine.UI.Image> ().color = Color.white;
				GameControl.control.LocalSave ();
			}
		} else if (carSelTemp == 18) {
			if (GameControl.control.coins >= carPrice18) {
				GameControl.control.coins = GameControl.control.coins - carPrice18;
				GameObject.Find ("Image_Lock_" + (carSelTemp).ToString ()).gameObject.SetActive (false);
				GameObject.Find ("Text_Coins").GetComponent<UnityEngine.UI.Text> ().text = (GameControl.control.coins).ToString ();
				GameControl.control.carsUnlocked.Add (carSelTemp);
				imageLock.gameObject.SetActive (false);
				tempMat.shader = Shader.Find ("Unlit/Texture");
				tempMat.mainTexture = Resources.Load ("Textures/PaletteTexture", typeof(Texture2D)) as Texture2D;
				GameObject.Find ("Button_Car_" + (carSelTemp).ToString ()).GetComponent<UnityEngine.UI.Image> ().color = Color.white;
				GameControl.control.LocalSave ();
			}
		} else if (carSelTemp == 19) {
			if (GameControl.control.coins >= carPrice19) {
				GameControl.control.coins = GameControl.control.coins - carPrice19;
				GameObject.Find ("Image_Lock_" + (carSelTemp).ToString ()).gameObject.SetActive (false);
				GameObject.Find ("Text_Coins").GetComponent<UnityEngine.UI.Text> ().text = (GameControl.control.coins).ToString ();
				GameControl.control.carsUnlocked.Add (carSelTemp);
				imageLock.gameObject.SetActive (false);
				tempMat.shader = Shader.Find ("Unlit/Texture");
				tempMat.mainTexture = Resources.Load ("Textures/PaletteTexture", typeof(Texture2D)) as Texture2D;
				GameObject.Find ("Button_Car_" + (carSelTemp).ToString ()).GetComponent<UnityEngine.UI.Image> ().color = Color.white;
				GameControl.control.LocalSave ();
			}
		} else if (carSelTemp == 20) {
			if (GameControl.control.coins >= carPrice20) {
				GameControl.control.coins = GameControl.control.coins - carPrice20;
				GameObject.Find ("Image_Lock_" + (carSelTemp).ToString ()).gameObject.SetActive (false);
				GameObject.Find ("Text_Coins").GetComponent<UnityEngine.UI.Text> ().text = (GameControl.control.coins).ToString ();
				GameControl.control.carsUnlocked.Add (carSelTemp);
				imageLock.gameObject.SetActive (false);
				tempMat.shader = Shader.Find ("Unlit/Texture");
				tempMat.mainTexture = Resources.Load ("Textures/PaletteTexture", typeof(Texture2D)) as Texture2D;
				GameObject.Find ("Button_Car_" + (carSelTemp).ToString ()).GetComponent<UnityEngine.UI.Image> ().color = Color.white;
				GameControl.control.LocalSave ();
			}
		} else if (carSelTemp == 21) {
			if (GameControl.control.coins >= carPrice21) {
				GameControl.control.coins = GameControl.control.coins - carPrice21;
				GameObject.Find ("Image_Lock_" + (carSelTemp).ToString ()).gameObject.SetActive (false);
				GameObject.Find ("Text_Coins").GetComponent<UnityEngine.UI.Text> ().text = (GameControl.control.coins).ToString ();
				GameControl.control.carsUnlocked.Add (carSelTemp);
				imageLock.gameObject.SetActive (false);
				tempMat.shader = Shader.Find ("Unlit/Texture");
				tempMat.mainTexture = Resources.Load ("Textures/PaletteTexture", typeof(Texture2D)) as Texture2D;
				GameObject.Find ("Button_Car_" + (carSelTemp).ToString ()).GetComponent<UnityEngine.UI.Image> ().color = Color.white;
				GameControl.control.LocalSave ();
			}
		} else if (carSelTemp == 22) {
			if (GameControl.control.coins >= carPrice22) {
				GameControl.control.coins = GameControl.control.coins - carPrice22;
				GameObject.Find ("Image_Lock_" + (carSelTemp).ToString ()).gameObject.SetActive (false);
				GameObject.Find ("Text_Coins").GetComponent<UnityEngine.UI.Text> ().text = (GameControl.control.coins).ToString ();
				GameControl.control.carsUnlocked.Add (carSelTemp);
				imageLock.gameObject.SetActive (false);
				tempMat.shader = Shader.Find ("Unlit/Texture");
				tempMat.mainTexture = Resources.Load ("Textures/PaletteTexture", typeof(Texture2D)) as Texture2D;
				GameObject.Find ("Button_Car_" + (carSelTemp).ToString ()).GetComponent<UnityEngine.UI.Image> ().color = Color.white;
				GameControl.control.LocalSave ();
			}
		} else if (carSelTemp == 23) {
			if (GameControl.control.coins >= carPrice23) {
				GameControl.control.coins = GameControl.control.coins - carPrice23;
				GameObject.Find ("Image_Lock_" + (carSelTemp).ToString ()).gameObject.SetActive (false);
				GameObject.Find ("Text_Coins").GetComponent<UnityEngine.UI.Text> ().text = (GameControl.control.coins).ToString ();
				GameControl.control.carsUnlocked.Add (carSelTemp);
				imageLock.gameObject.SetActive (false);
				tempMat.shader = Shader.Find ("Unlit/Texture");
				tempMat.mainTexture = Resources.Load ("Textures/PaletteTexture", typeof(Texture2D)) as Texture2D;
				GameObject.Find ("Button_Car_" + (carSelTemp).ToString ()).GetComponent<UnityEngine.UI.Image> ().color = Color.white;
				GameControl.control.LocalSave ();
			}
		} else if (carSelTemp == 24) {
			if (GameControl.control.coins >= carPrice24) {
				GameControl.control.coins = GameControl.control.coins - carPrice24;
				GameObject.Find ("Image_Lock_" + (carSelTemp).ToString ()).gameObject.SetActive (false);
				GameObject.Find ("Text_Coins").GetComponent<UnityEngine.UI.Text> ().text = (GameControl.control.coins).ToString ();
				GameControl.control.carsUnlocked.Add (carSelTemp);
				imageLock.gameObject.SetActive (false);
				tempMat.shader = Shader.Find ("Unlit/Texture");
				tempMat.mainTexture = Resources.Load ("Textures/PaletteTexture", typeof(Texture2D)) as Texture2D;
				GameObject.Find ("Button_Car_" + (carSelTemp).ToString ()).GetComponent<UnityEngine.UI.Image> ().color = Color.white;
				GameControl.control.LocalSave ();
			}
		} else if (carSelTemp == 25) {
			if (GameControl.control.coins >= carPrice25) {
				GameControl.control.coins = GameControl.control.coins - carPrice25;
				GameObject.Find ("Image_Lock_" + (carSelTemp).ToString ()).gameObject.SetActive (false);
				GameObject.Find ("Text_Coins").GetComponent<UnityEngine.UI.Text> ().text = (GameControl.control.coins).ToString ();
				GameControl.control.carsUnlocked.Add (carSelTemp);
				imageLock.gameObject.SetActive (false);
				tempMat.shader = Shader.Find ("Unlit/Texture");
				tempMat.mainTexture = Resources.Load ("Textures/PaletteTexture", typeof(Texture2D)) as Texture2D;
				GameObject.Find ("Button_Car_" + (carSelTemp).ToString ()).GetComponent<UnityEngine.UI.Image> ().color = Color.white;
				GameControl.control.LocalSave ();
			}
		} else if (carSelTemp == 26) {
			if (GameControl.control.coins >= carPrice26) {
				GameControl.control.coins = GameControl.control.coins - carPrice26;
				GameObject.Find ("Image_Lock_" + (carSelTemp).ToString ()).gameObject.SetActive (false);
				GameObject.Find ("Text_Coins").GetComponent<UnityEngine.UI.Text> ().text = (GameControl.control.coins).ToString ();
				GameControl.control.carsUnlocked.Add (carSelTemp);
				imageLock.gameObject.SetActive (false);
				tempMat.shader = Shader.Find ("Unlit/Texture");
				tempMat.mainTexture = Resources.Load ("Textures/PaletteTexture", typeof(Texture2D)) as Texture2D;
				GameObject.Find ("Button_Car_" + (carSelTemp).ToString ()).GetComponent<UnityEngine.UI.Image> ().color = Color.white;
				GameControl.control.LocalSave ();
			}
		} else if (carSelTemp == 27) {
			if (GameControl.control.coins >= carPrice27) {
				GameControl.control.coins = GameControl.control.coins - carPrice27;
				GameObject.Find ("Image_Lock_" + (carSelTemp).ToString ()).gameObject.SetActive (false);
				GameObject.Find ("Text_Coins").GetComponent<UnityEngine.UI.Text> ().text = (GameControl.control.coins).ToString ();
				GameControl.control.carsUnlocked.Add (carSelTemp);
				imageLock.gameObject.SetActive (false);
				tempMat.shader = Shader.Find ("Unlit/Texture");
				tempMat.mainTexture = Resources.Load ("Textures/PaletteTexture", typeof(Texture2D)) as Texture2D;
				GameObject.Find ("Button_Car_" + (carSelTemp).ToString ()).GetComponent<UnityEngine.UI.Image> ().color = Color.white;
				GameControl.control.LocalSave ();
			}
		} else if (carSelTemp == 28) {
			if (GameControl.control.coins >= carPrice28) {
				GameControl.control.coins = GameControl.control.coins - carPrice28;
				GameObject.Find ("Image_Lock_" + (carSelTemp).ToString ()).gameObject.SetActive (false);
				GameObject.Find ("Text_Coins").GetComponent<UnityEngine.UI.Text> ().text = (GameControl.control.coins).ToString ();
				GameControl.control.carsUnlocked.Add (carSelTemp);
				imageLock.gameObject.SetActive (false);
				tempMat.shader = Shader.Find ("Unlit/Texture");
				tempMat.mainTexture = Resources.Load ("Textures/PaletteTexture", typeof(Texture2D)) as Texture2D;
				GameObject.Find ("Button_Car_" + (carSelTemp).ToString ()).GetComponent<UnityEngine.UI.Image> ().color = Color.white;
				GameControl.control.LocalSave ();
			}
		} else if (carSelTemp == 29) {
			if (GameControl.control.coins >= carPrice29) {
				GameControl.control.coins = GameControl.control.coins - carPrice29;
				GameObject.Find ("Image_Lock_" + (carSelTemp).ToString ()).gameObject.SetActive (false);
				GameObject.Find ("Text_Coins").GetComponent<UnityEngine.UI.Text> ().text = (GameControl.control.coins).ToString ();
				GameControl.control.carsUnlocked.Add (carSelTemp);
				imageLock.gameObject.SetActive (false);
				tempMat.shader = Shader.Find ("Unlit/Texture");
				tempMat.mainTexture = Resources.Load ("Textures/PaletteTexture", typeof(Texture2D)) as Texture2D;
				GameObject.Find ("Button_Car_" + (carSelTemp).ToString ()).GetComponent<UnityEngine.UI.Image> ().color = Color.white;
				GameControl.control.LocalSave ();
			}
		} else if (carSelTemp == 30) {
			// Car 30 branch, price 4000, the highest in the table along with car 10.
			if (GameControl.control.coins >= carPrice30) {
				GameControl.control.coins = GameControl.control.coins - carPrice30;
				GameObject.Find ("Image_Lock_" + (carSelTemp).ToString ()).gameObject.SetActive (false);
				GameObject.Find ("Text_Coins").GetComponent<UnityEngine.UI.Text> ().text = (GameControl.control.coins).ToString ();
				GameControl.control.carsUnlocked.Add (carSelTemp);
				imageLock.gameObject.SetActive (false);
				tempMat.shader = Shader.Find ("Unlit/Texture");
				tempMat.mainTexture = Resources.Load ("Textures/PaletteTexture", typeof(Texture2D)) as Texture2D;
				GameObject.Find ("Button_Car_" + (carSelTemp).ToString ()).GetComponent<UnityEngine.UI.Image> ().color = Color.white;
				GameControl.control.LocalSave ();
			}
		}

	}

	// ANIMACION CAMARA
	IEnumerator CamAnim () {
		// Set before anything else so every SelectCarN call made during the tween is ignored.
		state = "animatingCam";	
		// Random.Range with int arguments excludes the upper bound, so this yields 0 or 1 and each
		// start position is picked about half the time.
		if (Random.Range(0, 2) == 0)
			camInitPos = new Vector3(2, 4.7f, -20);
		else
			camInitPos = new Vector3(20, 4.7f, -2);

		// Jumps the camera to the start point at once; the tween then moves it back to the resting
		// position.
		cam.transform.position = camInitPos;
		// Asks iTween to move the camera to camFinalPos over one second.
		iTween.MoveTo(cam, camFinalPos, 1);
		// The wait matches the tween length, so input is unblocked only after the camera has
		// arrived.
		yield return new WaitForSeconds(1);
		// Re-enables selection; if this coroutine is cut short, for example by the object being
		// disabled, state stays "animatingCam" and all SelectCarN calls keep being ignored.
		state = "idle";
	}

	// SELECCIÓN DE COCHE
	public void ConfirmSelection () {
		// Saved before loading so that Start on this screen and any later scene can read the
		// chosen id back.
		PlayerPrefs.SetInt("SelectedCar", carSelTemp);
		// Switches to the track selection scene by name.
		SceneManager.LoadScene("TrackSelection");
	}

	// DESBLOQUEO COCHE NIVEL FACEBOOK
	public void UnlockFacebookCar () {
		// Unlocks car carSelTemp without charging coins; it uses tempMat as last loaded by
		// SetFacebookLock or SetLocks, so it must follow a selection of the same car.
		GameObject.Find ("Image_Lock_" + (carSelTemp).ToString ()).gameObject.SetActive (false);
		// Adds the id to the unlocked list, which makes the next SetFacebookLock or SetLocks call
		// show the car as owned.
		GameControl.control.carsUnlocked.Add (carSelTemp);
		imageLock.gameObject.SetActive (false);
		// Clears both overlays, since this path is reached while facebookLock is showing.
		facebookLock.gameObject.SetActive (false);
		// Always applies the palette texture, which matches car 14's texture rule in SetLocks.
		tempMat.shader = Shader.Find ("Unlit/Texture");
		tempMat.mainTexture = Resources.Load ("Textures/PaletteTexture", typeof(Texture2D)) as Texture2D;
		GameObject.Find ("Button_Car_" + (carSelTemp).ToString ()).GetComponent<UnityEngine.UI.Image> ().color = Color.white;
		GameControl.control.LocalSave ();
	}

	// COMPRUEBA SI EL COCHE SELECCIONADO YA SE ENCUENTRA DESBLOQUEADO
	// SETEO DEL CANDADO
	public void SetLocks () {
		// Key is used only for the per-car texture path of cars 1 to 4.
		string key = "Car_" + (carSelTemp).ToString ();
		// Reloads the material for the current car so the shader and texture changes below apply
		// to the right asset.
		tempMat = Resources.Load ("Materials/Car_" + (carSelTemp).ToString(), typeof(Material)) as Material;
		// A car counts as unlocked only if its id is in the unlocked list; the lock images in the
		// scene are not consulted here.
		if (GameControl.control.carsUnlocked.Contains (carSelTemp)) {
			facebookLock.gameObject.SetActive (false);
			imageLock.gameObject.SetActive (false);
			tempMat.shader = Shader.Find ("Unlit/Texture");
			// Ids 1 to 4 get Textures/Car_N, e.g. car 2 loads Textures/Car_2; higher ids share the
			// palette texture.
			if (carSelTemp <= 4) {
				tempMat.mainTexture = Resources.Load ("Textures/" + key, typeof(Texture2D)) as Texture2D;
			} else {
				tempMat.mainTexture = Resources.Load ("Textures/PaletteTexture", typeof(Texture2D)) as Texture2D;
			}
		} else {
			// facebookLock is hidden in both branches, so moving from car 14 to any other car
			// clears it.
			facebookLock.gameObject.SetActive (false);
			// Shows the coin padlock for any car not in the list.
			imageLock.gameObject.SetActive (true);
			// The locked car is drawn with the flat-colour shader instead of its texture.
			tempMat.shader = Shader.Find ("Unlit/Color");
		}
	}

	/// <summary>
	/// Lock refresh used only by SelectCar14: same material handling as SetLocks, but a locked car
	/// shows facebookLock instead of the coin padlock, and an unlocked one always gets the palette
	/// texture.
	/// </summary>
	public void SetFacebookLock () {
		string key = "Car_" + (carSelTemp).ToString ();
		tempMat = Resources.Load ("Materials/Car_" + (carSelTemp).ToString(), typeof(Material)) as Material;
		// Uses the same unlocked list as SetLocks, so buying car 14 with coins or unlocking it
		// through UnlockFacebookCar both lead here.
		if (GameControl.control.carsUnlocked.Contains (carSelTemp)) {
			imageLock.gameObject.SetActive (false);
			facebookLock.gameObject.SetActive (false);
			tempMat.shader = Shader.Find ("Unlit/Texture");
			// Any car reaching this branch gets the palette texture; in practice only car 14 calls
			// this method.
			tempMat.mainTexture = Resources.Load ("Textures/PaletteTexture", typeof(Texture2D)) as Texture2D;
		} else {
			// The coin padlock is hidden so only one overlay shows while car 14 is locked.
			imageLock.gameObject.SetActive (false);
			facebookLock.gameObject.SetActive (true);
			tempMat.shader = Shader.Find ("Unlit/Color");
		}
	}
}
