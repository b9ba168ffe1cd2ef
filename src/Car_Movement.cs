/*
 * Drives the player car forward along a smoothed heading each frame, counts the distance covered
 * and raises speed in steps as that distance grows. A collision with anything other than road,
 * enemy, temp or coin colliders plays crash effects and, two seconds later, shows the score menu,
 * pays coins and saves statistics. Start calls Setup, so the scene objects that Update and the
 * crash path read are found by name or tag before the first frame. While not rewinding, each
 * physics step records the pose into a rolling replay buffer and a shadow trail; holding R steps
 * the replay backwards. ResetCar puts everything back at the start point.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class Car_Movement : MonoBehaviour {

	public Rigidbody rb;
	public List<GameObject> wheelsObj;
	public List<Transform> wheelsTrans;
	public float rotSpeed;

	public List<Vector3> replayPos;
	public List<Vector3> replayRot;

	public List<Vector3> TireRot;


	public float moveSpeed;
	public Transform tire;
	
	public bool rewinding;
	public int replayIndex;

	public int shadowIndex;

	public List<SerializableVector3> shadowPos;
	public List<SerializableVector3> shadowRot;

	public Shadow_Car shadowScript;

	public Thumb thumb;

	//CAR MOVEMENT
	public Vector3 dir;
	/// <summary>
	/// SmoothDamp's velocity state, which must persist between frames for the easing to stay
	/// continuous.
	/// </summary>
	Vector3 vel;
	public Vector3 carVel;
	public Vector3 previousPos;
	public Transform COM;

	public int dist = 0;
	float exactDist;
	public Text distText;
	public Scene sceneScript;
	public GameObject explosion;
	public GameObject sparks;
	public GameObject parts;

	public AudioSource audio;
	public AudioClip sfxEngine;

	public string state;

	//Increasing speed (DIST RELATED)
	public int n = 0;
	public int tempN = 0;

	void Start () 
	{
		Setup();
	}
	
	public void Setup () 
	{
		state = "idle";

		//AUDIO
		audio = GetComponent<AudioSource>();
		sfxEngine = audio.clip;
		moveSpeed = 40f;

		//CAR MOVEMENT
		dist = 0;
		exactDist = 0;
		n = 0;
		tempN = 0;
		// distText stays unset in Garage, where this component is disabled further down so Update
		// never reads it.
		if(SceneManager.GetActiveScene().name != "Garage")
		{
			distText = GameObject.Find("Text_Distance").GetComponent<Text>();
		}
		dir = Vector3.zero;
		vel = Vector3.zero;
		carVel = Vector3.zero;
		wheelsObj = GameObject.FindGameObjectsWithTag("Wheels").ToList();
		COM = GameObject.Find("COM").transform;
		rb = GameObject.FindWithTag("Player").GetComponent<Rigidbody>();
		wheelsTrans.Clear();
		foreach(GameObject w in wheelsObj)
		{
			//THIS IS LIKE THIS BECAUSE YOU WANT THE FOUR WHEELS ON THIS PARENT TO RECEIVE THE ROTATIONs
			wheelsTrans.Add(w.transform);
		}
		rotSpeed = 5000;

		//REPLAY STUFF
		rewinding = false;
		replayIndex = 0;

		tire = GameObject.Find("Wheel_Front_Left").GetComponent<Transform>();

		thumb = GameObject.FindWithTag("ThumbPanel").GetComponent<Thumb>();
		// In Garage the car is made kinematic and this component disabled, which also stops Update
		// and FixedUpdate recording.
		if(SceneManager.GetActiveScene().name == "Garage")
		{
			rb.isKinematic = true;
			this.enabled = false;
			audio.Stop();
		}else if(SceneManager.GetActiveScene().name != "Multiplayer")
		{
			// Shadow_Car and Scene are looked up only outside Garage and Multiplayer;
			// ShowRetryScreen and ResetCar use them.
			shadowScript = GameObject.Find("Shadow_Car").GetComponent<Shadow_Car>();
			sceneScript = GameObject.Find("Scene").GetComponent<Scene>();
		}

		//explosion
		explosion = GameObject.Find("Explosion");
		// Each effect object is found before it is deactivated, since GameObject.Find returns only
		// active objects.
		explosion.SetActive(false);

		sparks = GameObject.Find("Sparks");
		parts = GameObject.Find("Parts");

		parts.SetActive(false);
		sparks.SetActive(false);
		thumb.Setup();
	}

	/// <summary>
	/// Recording here stores one entry per physics step rather than per rendered frame.
	/// </summary>
	void FixedUpdate()
	{
		if(!rewinding)
		{
			StoreReplay();
			StoreShadow();
		}
	}

	void OnCollisionEnter(Collision col)
	{
		// A car that has already crashed is kinematic until ResetCar, so it starts no second retry screen.
		if(rb.isKinematic) return;
		// Contact with these tags is not a crash.
		if(col.collider.tag == "Road" || col.collider.tag == "EnemyCol" || col.collider.tag == "temp" || col.collider.tag == "Coin")
		{
			return;
		}
		else{
			// The SFX preference defaults to 1 when unset; at 0 the explosion sound is skipped.
			if(PlayerPrefs.GetInt("SFX", 1) == 1)
			{
				if(SceneManager.GetActiveScene().name != "Garage")
				{
					audio.Stop();
					audio.clip = Resources.Load("SFX/SFX_Explosion", typeof(AudioClip)) as AudioClip;
				
					audio.spatialBlend = 0.5f;
					audio.Play();
					audio.loop = false;
					state = "crashed";
					thumb.audio.Stop();
				}
			}

			// The retry screen starts whether or not the sound branch ran.
			StartCoroutine(ShowRetryScreen());
		}
	}

	/// <summary>
	/// Stops the car at once, plays the crash effects, waits two seconds of scaled time, then shows
	/// the menu and freezes the game with a time scale of 0.
	/// </summary>
	public IEnumerator ShowRetryScreen()
	{
		moveSpeed = 0;
		COM.gameObject.SetActive(false);
		rb.isKinematic = true;
		
		explosion.SetActive(true);
		sparks.SetActive(true);
		parts.SetActive(true);
		
		explosion.GetComponent<ParticleSystem>().Play();
		sparks.GetComponent<ParticleSystem>().Play();
		parts.GetComponent<ParticleSystem>().Play();

		yield return new WaitForSeconds(2f);

		GameObject.Find("My_Ads").GetComponent<My_Ads>().ShowAd();
		distText.gameObject.SetActive(false);
		sceneScript.scoreMenu.SetActive(true);
		sceneScript.doubleCoins.SetActive(true);
		sceneScript.HideBackButton();


		//GET GAME STATISTICS
		GameControl.control.totalCrashes += 1;
		if(GameControl.control.removeAds == 1 && GameObject.Find("Button_RemoveAds"))
		{
			GameObject.Find("Button_RemoveAds").SetActive(false);
		}

		// Coins are 5% of distance, truncated: dist 1234 gives 61.7, so 61 coins.
		GameControl.control.coins = GameControl.control.coins + (int)(dist * 0.05f);
		GameControl.control.trackCoins = (int)(dist * 0.05f);
		GameControl.control.totalCoins = GameControl.control.totalCoins + (int)(dist * 0.05f);
		// Runs before the time scale is set to 0, so its save and score reports happen first.
		DisplayDist();
		Time.timeScale = 0f;
	}

	void Update () 
	{
		if(!rewinding)
		{
			// previousPos still holds the position from before last frame's Translate, so this
			// measures the last frame's move.
			carVel = (transform.position - previousPos)/Time.deltaTime;
			// The exact distance is kept, so dist counts whole units however short each frame's move.
			exactDist += Vector3.Distance(transform.position, previousPos);
			dist = (int)exactDist;

			// Eases dir toward COM's forward with a smoothing time of about 0.6 seconds, so
			// steering turns gradually.
			dir = Vector3.SmoothDamp(dir, COM.forward, ref vel, 0.6f);

			previousPos = transform.position;
			// Translate uses local space by default; the car moves along negative dir.
			transform.Translate(dir * -moveSpeed * Time.deltaTime);
			//wheel movement
			foreach(Transform t in wheelsTrans)
			{
				// Spins each wheel about its local x axis at rotSpeed degrees per second.
				t.Rotate(Vector3.right * Time.deltaTime * -rotSpeed);
			}

			distText.text = dist.ToString();

			IncreaseSpeed();
		}
		// Holding R rewinds one replay step per frame; rewinding is read at the top of Update, so
		// recording and driving pause from the next frame.
		if(Input.GetKey("r"))
		{
			rewinding = true;
			PlayReplay();
		}else{
			rewinding = false;
		}
	}

	public void IncreaseSpeed()
	{
		// dist 1999 gives (2000)/2000, so n = 1 and speed 40; dist 3999 gives n = 2 and speed 44;
		// n = 6 gives 60, the highest step.
		n = Mathf.FloorToInt((dist + 1)/2000f);
		// Only the band right after tempN is applied; a band skipped in one frame changes nothing.
		if(n != 0 && tempN == n - 1)
		{
			if(n <= 6)
			{
				tempN = n;
				moveSpeed = 40f * (1 + 0.1f * (n - 1));
			}
		}
	}

	public void DisplayDist()
	{
		GameObject.Find("Text_Score").GetComponent<Text>().text = dist.ToString();

		GameObject.Find("Text_Coins").GetComponent<Text>().text = GameControl.control.trackCoins.ToString();
		//High Score
		if(SceneManager.GetActiveScene().name == "Track_1")
		{
			if(dist > GameControl.control.distTrack1)
			{
				GameControl.control.distTrack1 = dist;
			}
			GameObject.Find("Text_HighScore").GetComponent<Text>().text = GameControl.control.distTrack1.ToString();
		}else if(SceneManager.GetActiveScene().name == "Track_2")
		{
			if(dist > GameControl.control.distTrack2)
			{
				GameControl.control.distTrack2 = dist;
			}
			GameObject.Find("Text_HighScore").GetComponent<Text>().text = GameControl.control.distTrack2.ToString();
		}
		else if(SceneManager.GetActiveScene().name == "Track_3")
		{
			if(dist > GameControl.control.distTrack3)
			{
				GameControl.control.distTrack3 = dist;
			}
			GameObject.Find("Text_HighScore").GetComponent<Text>().text = GameControl.control.distTrack3.ToString();
		}

		//Score
		GameControl.control.totalDistance += dist;

		GameControl.control.LocalSave();

		// Scores are reported only when signed in; the callbacks ignore the result.
		if(GPGManager.gpgManager.Authenticated)
		{
			Social.ReportScore(GameControl.control.totalDistance, "LEADERBOARD_ID_TOTAL_DISTANCE", (bool success) => {});
			if(SceneManager.GetActiveScene().name == "Track_1")
			{
				Social.ReportScore(dist, "LEADERBOARD_ID_TRACK_1", (bool success) => {});
			}
			else if(SceneManager.GetActiveScene().name == "Track_2")
			{
				Social.ReportScore(dist, "LEADERBOARD_ID_TRACK_2", (bool success) => {});
			}
			else if(SceneManager.GetActiveScene().name == "Track_3")
			{
				Social.ReportScore(dist, "LEADERBOARD_ID_TRACK_3", (bool success) => {});
			}
		}
	}

	public void ResetCar()
	{
		if(PlayerPrefs.GetInt("SFX", 1) == 1)
		{
			audio.clip = sfxEngine;
			audio.spatialBlend = 0.9f;
			audio.Play();
			audio.loop = true;
		}
		n = 0;
		tempN = 0;

		GameControl.control.trackCoins = 0;

		state = "idle";

		moveSpeed = 40f;
		COM.gameObject.SetActive(true);
		rb.isKinematic = false;
		explosion.GetComponent<ParticleSystem>().Stop();
		explosion.SetActive(false);

		sparks.GetComponent<ParticleSystem>().Stop();
		sparks.SetActive(false);

		parts.GetComponent<ParticleSystem>().Stop();
		parts.SetActive(false);

		distText.gameObject.SetActive(true);

		dir = Vector3.zero;
		COM.localEulerAngles = new Vector3(0.00f, 180.00f, 0.00f);

		//UPDATE SHADOW
		if(GameControl.control.bestTrack1 < shadowIndex)
		{
			GameControl.control.bestTrack1 = shadowIndex;
			shadowScript.UpdateShadow();
		}
		
		GameControl.control.LocalSave();

		shadowScript.Reset();

		replayIndex = 0;
		shadowIndex = 0;
		shadowPos.Clear();
		shadowRot.Clear();

		transform.position = new Vector3(0, 0.51f, 0);
		// previousPos matches the new position, so the teleport adds nothing to exactDist on the
		// next Update.
		previousPos = new Vector3(0, 0.51f, 0);
		transform.eulerAngles = new Vector3(0.00f, 180.00f, 0.00f);
		rb.velocity = Vector3.zero;
		rb.angularVelocity = Vector3.zero;


		GameObject.FindGameObjectWithTag("ThumbPanel").GetComponent<Thumb>().Reset();
	    dist = 0;
		exactDist = 0;
	}

	
	//REPLAY
	void StoreReplay()
	{
		// After 301 stores the oldest pair is dropped before each add, so the lists hold at most
		// 301 entries while replayIndex keeps counting.
		if(replayIndex > 300)
		{
			replayPos.RemoveAt(0);
			replayRot.RemoveAt(0);
		}
		replayPos.Add(transform.position);
		replayRot.Add(transform.eulerAngles);
		replayIndex++;

	}
	
	void PlayReplay()
	{
		// Clamps to the list length: index 301 becomes 300 after the decrement, the newest entry.
		if(replayIndex > 300)
		{
			replayIndex = 301;
		}

		if(replayIndex > 0)
		{
			replayIndex--;
			transform.position = replayPos[replayIndex];
			transform.eulerAngles = replayRot[replayIndex];

			// The used entry is removed, so list length and replayIndex shrink together; at 0
			// nothing changes.
			replayPos.RemoveAt(replayIndex);
			replayRot.RemoveAt(replayIndex);
		}
	}

	void StoreShadow()
	{
		// The trail grows every physics step until ResetCar clears it.
		shadowPos.Add(transform.position);
		shadowRot.Add(transform.eulerAngles);
		shadowIndex++;
	}
}
