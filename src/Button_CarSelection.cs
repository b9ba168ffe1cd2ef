/*
 * Turns drag gestures into car steering, or, while the car is rewinding, into a camera orbit
 * around the car. Setup runs from Start and must finish before any drag, because it sets car and
 * carScript from the object tagged "Player".
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Button_CarSelection : MonoBehaviour, IDragHandler {

	public Transform car;
	public Car_Movement carScript;
	public float maxSteering;
	public float sensitivity;
	public float currentRotationAngle;
	public float deltaAngle;
	


	// Use this for initialization
	void Start () {
		Setup ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Setup()
	{
		car = GameObject.FindWithTag("Player").GetComponent<Transform>();
		carScript = car.GetComponent<Car_Movement>();
		maxSteering = 20f;
		sensitivity = 15f;
		// The Windows editor gets a higher sensitivity than every other platform.
		if (Application.platform == RuntimePlatform.WindowsEditor)
		{
			sensitivity = 25f;
		}
	}

	public void OnDrag(PointerEventData data)
	{
		float horizDelta = data.delta.x;
		float verticalDelta = data.delta.y;
		if (!carScript.rewinding) {
			// Drags of one pixel or less either way are ignored, and larger ones are capped at
			// maxSteering. For example, with sensitivity 15 a delta of 30 is treated as 20, which
			// rotates the car by -300 * deltaTime degrees.
			if (horizDelta > 1) {
				if (horizDelta < maxSteering) {
					car.transform.Rotate (Vector3.up * Time.deltaTime * -sensitivity * horizDelta);
				} else {
					car.transform.Rotate (Vector3.up * Time.deltaTime * -sensitivity * maxSteering);
				}
			} else if (horizDelta < -1) {
				if (horizDelta > -maxSteering) {
					car.transform.Rotate (Vector3.up * Time.deltaTime * -sensitivity * horizDelta);
				} else {
					// The sign is positive here because horizDelta is negative, so the capped left
					// turn mirrors the capped right turn.
					car.transform.Rotate (Vector3.up * Time.deltaTime * sensitivity * maxSteering);
				}
			}
		} else { //rewind
			// Horizontal drag orbits the camera about the car's vertical axis, and vertical drag
			// tilts it while keeping pitch between 2 and 45 degrees.
			currentRotationAngle = Camera.main.transform.eulerAngles.x;
		 	deltaAngle = 10 * -verticalDelta * Time.deltaTime;
			// For example, a pitch of 40 with a deltaAngle of 12 would reach 52, so deltaAngle is
			// cut to 5.
			if (currentRotationAngle + deltaAngle > 45) {
				deltaAngle = 45 - currentRotationAngle;
			}
			else if (currentRotationAngle + deltaAngle < 2) {
				deltaAngle = 2 - currentRotationAngle;
			}
			Camera.main.transform.RotateAround(carScript.gameObject.transform.position, Vector3.up, horizDelta * 10 * Time.deltaTime);
			Camera.main.transform.RotateAround(carScript.gameObject.transform.position,Camera.main.gameObject.transform.right, deltaAngle);
		}
	}
}
