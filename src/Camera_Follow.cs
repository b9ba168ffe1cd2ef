/*
 * Keeps the camera trailing the player car, tints the fog by how the camera faces the sun, and
 * rolls the view with the Thumb panel's turnAngle. Setup must be called before the first Update,
 * since Start is empty and Update reads sun and carScript. Update sets position and fog, and
 * LateUpdate then overwrites only the z rotation, so the roll survives the LookAt done earlier in
 * the frame.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.ImageEffects;

public class Camera_Follow : MonoBehaviour {

	public Transform camTarget;
	public Transform rotTarget;
	public float smoothTime;
	public float smoothTime2;
	private Vector3 velocity;
	public Transform fighter;
	public Vector3 offset;
	public Car_Movement carScript;
	public bool setCamPos;

	public Color sunFacing;
	public Color sunOpposite;
	
	public float tween;
	public Transform sun;
	public Bloom bloom;
	
	public float bloomTime;
	public float bloomCurrTime;
	public Color tempColor;
	public Color finalColor;
	public Color initColor;

	public Thumb thumb;
	public float rollAmount;

	// Use this for initialization
	void Start () {
	
	} 

	public void Setup()
	{
		carScript = GameObject.FindGameObjectWithTag("Player").GetComponent<Car_Movement>();
		thumb = GameObject.FindGameObjectWithTag("ThumbPanel").GetComponent<Thumb>();
		rotTarget = carScript.transform.Find ("Helper/COM/Cam_Rot_Target");
		camTarget = carScript.transform.Find ("Helper/COM/Cam_Pos_Target");
		smoothTime = 2f;
		smoothTime2 = 0.1f;
		velocity = Vector3.zero;
		offset = new Vector3 (0f, 1f, 2f);
		setCamPos = false;
		sun = GameObject.FindGameObjectWithTag("Sun").GetComponent<Transform>();
	}

	public void RollCamera()
	{
		// Maps ±60 degrees of turn onto ±20 degrees of roll. For example, 30 gives (30 + 60) * 40
		// / 120 - 20 = 10, which is applied as -10.
		rollAmount = Map (thumb.turnAngle, -60f, 60f, -20f, 20f);
		transform.localEulerAngles = new Vector3 (transform.localEulerAngles.x, transform.localEulerAngles.y, -rollAmount);
	}

	public void LateUpdate()
	{
		RollCamera ();
	}

	// Update is called once per frame
	public void Update () {
		tween = Vector3.Angle (transform.forward, sun.forward);
		// An angle of 0 between the camera and the sun's forward gives sunOpposite, and 180 gives
		// sunFacing.
		RenderSettings.fogColor = Color.Lerp (sunOpposite, sunFacing, Map (tween, 0f, 180f, 0f, 1f));

		if (carScript.rewinding == false) {
			transform.parent = null;
			transform.LookAt (rotTarget);
			transform.position = Vector3.SmoothDamp (transform.position, camTarget.position, ref velocity, smoothTime2);
			// Arming this flag makes the next rewinding frame snap the camera to its rewind pose,
			// once.
			setCamPos = true;
		} 
		else 
		{
			transform.parent = carScript.gameObject.transform;
			if (setCamPos == true) {
				setCamPos = false;
				transform.eulerAngles = carScript.transform.eulerAngles + new Vector3(10f, 140f, 0f);
				// The pose is set only once per rewind, so the drag orbit in Button_CarSelection
				// is not overwritten on every frame.
				transform.localPosition = new Vector3(-10f, 6f, 15f);
			}
		}
	}

	public void FogAndBloomTween(Color newValue)
	{
		RenderSettings.fogColor = newValue;
	}

	public IEnumerator FogAndBloom()
	{
		yield return new WaitForSeconds(3f);
		// Lerping from sunFacing to sunOpposite over the reversed range gives the same color as
		// Update's formula, applied after a three-second wait.
		RenderSettings.fogColor = Color.Lerp (sunFacing, sunOpposite, Map (tween, 0f, 180f, 1f, 0f));
	}
	
	public float Map(float x, float in_min, float in_max, float out_min, float out_max)
	{
		// Linear remap of x from [in_min, in_max] onto [out_min, out_max]; values outside the
		// input range are not clamped.
		return (x-in_min) * (out_max-out_min) / (in_max-in_min) + out_min;
	}
}
