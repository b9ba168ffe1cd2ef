/*
 * Turns horizontal touch drags into steering for the car tagged "Player". OnDrag adds up drag
 * distance, scaled to a 1080-pixel-wide reference, into dragPosX. Each Update outside the Garage
 * scene, RotateCar maps that value to a smoothed turnAngle, puts turnHelper on a radius-6 circle,
 * aims COM at it and yaws COM's parent. Update then uses turnAngle to set the front wheels, smoke,
 * trails and skid sound. In Garage, drags spin the car directly, and while the car is rewinding
 * they orbit the main camera instead. Setup has to run before the first Update, since Update uses
 * the references it fills in.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class Thumb : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler, IDropHandler , IPointerUpHandler {

	public float sensitivity;
	public float maxSteering;
	public Transform wheelLeft, wheelRight;
	public Transform car;
	public float velocity;
	public float steerTime;

	public float angle;
	public Rigidbody rb;
	public float xVel;
	public float tempX;

    public ParticleSystem smoke;
    public ParticleSystem.EmissionModule smokeEmit;

	public GameObject trails;
	public Car_Movement carScript;

	public float currentRotationAngle;
	public float deltaAngle;

	public float beginDragPos;
	public float deltaX2;

	/// <summary>
	/// Running horizontal drag total in reference pixels. It is zeroed on drag end, so steering
	/// eases back to straight.
	/// </summary>
	public float dragPosX;

	public Camera_Follow camScript;
    public Transform COM;
    Vector3 vel;

    public Transform turnHelper;
    public float turnPos;

    /// <summary>
    /// Smoothed steering angle in degrees, kept within about ±60. A positive value comes from a
    /// leftward drag.
    /// </summary>
    public float turnAngle;
    public float dragThreshold;

    public float lerpTotalTime;
    public float lerpCurrTime;
    public float turnFactor;
    public float dirAngle;
    public Vector3 smokePos;
    public string carName;

    public AudioSource audio;



	void Awake () 
	{
    }

    void Start () 
    {
        
    }

	/// <summary>
	/// Transform.Find returns null for a missing path, so the car needs the children Helper/COM,
	/// Helper/COM/Trails, Helper/COM/Smoke and Helper/TurnHelper, or the calls chained on them
	/// throw.
	/// </summary>
	public void Setup()
	{
        audio = GetComponent<AudioSource>();

        lerpTotalTime = 0.1f;
        lerpCurrTime = 0;
        // Scaled drag values between -1 and 1 count as no steering input in RotateCar.
        dragThreshold = 1f;
     
        vel = Vector3.zero;
		dragPosX = 0f;

        car = GameObject.FindWithTag("Player").GetComponent<Transform>();
        trails = car.Find("Helper/COM/Trails").gameObject;

		COM = car.Find("Helper/COM");
        turnHelper = car.Find("Helper/TurnHelper");

		rb = car.GetComponent <Rigidbody> ();

		sensitivity = 1;
        if(Application.platform == RuntimePlatform.WindowsEditor)
        {
            sensitivity = 1f;
        }

        // The scaled drag value at which steering reaches its full 60° target.
        maxSteering = 250f;
        // Searches every descendant by name. If a name appears twice, the later match wins, and a
        // wheel with no match stays null.
        foreach (var item in car.gameObject.GetComponentsInChildren<Transform>())
		{
			if(item.name == "Wheel_Front_Left")
				wheelLeft = item;
			else if(item.name == "Wheel_Front_Right")
				wheelRight = item;
		}

        smoke = car.Find("Helper/COM/Smoke").GetComponent<ParticleSystem>();

        smokeEmit = smoke.emission;
        smokePos = smoke.transform.localPosition;
        smokeEmit.enabled = false;

        velocity = 0f;
		steerTime = 1f;

		carScript = car.GetComponent<Car_Movement>();

		// Garage uses a small drag cap and higher sensitivity because OnDrag spins the car itself
		// there. Random.Range with ints excludes the max, so rand is 0 or 1, and the wheels show a
		// turn of either 210° or 150°.
		if(SceneManager.GetActiveScene().name == "Garage")
		{
			maxSteering = 20f;
			sensitivity = 4;

            int rand = Random.Range(0, 2);

            if (rand == 0)
            {
                wheelRight.localEulerAngles = wheelLeft.localEulerAngles = new Vector3(wheelLeft.localEulerAngles.x, 210, wheelLeft.localEulerAngles.z);
            }
            else
            {
                wheelRight.localEulerAngles = wheelLeft.localEulerAngles = new Vector3(wheelLeft.localEulerAngles.x, 150, wheelLeft.localEulerAngles.z);
            }
		
			trails.SetActive(false);
		}

		// The SmokeAndTrails key reads as 1 when unset, so the effects stay on until it is stored
		// as 0.
		if(PlayerPrefs.GetInt("SmokeAndTrails", 1) == 0)
		{
            smoke.gameObject.SetActive(false);
			trails.SetActive(false);
		}
	}

	// Update is called once per frame
	void Update () 
	{
        if (COM != null)
        {
            // Vector3.Angle is unsigned (0 to 180), so the check below amounts to COM being within
            // 8° of its parent. When COM is null, the previous dirAngle is kept.
            dirAngle = Vector3.Angle(COM.parent.forward, COM.forward);
        }
        if(dirAngle<8f && dirAngle > -8f)
        {
            if (SceneManager.GetActiveScene().name != "Garage")
            {
                // Unparenting leaves the drawn trail in the world. The turn branches below reattach
                // it to COM on turns past 15°.
                trails.transform.parent = null;
                audio.Stop();
            }
        }


        if (dirAngle < 20 && xVel > -20)
        {
            
            smokeEmit.enabled = false;
            
        }

        // While rewinding, the wheels, smoke, trails and skid sound are left as they are.
        if(!carScript.rewinding)
		{
			if(turnAngle > 2f)
			{
                if (turnAngle > 23f)
                {
                    
                    smokeEmit.enabled = true;

                }

                if (turnAngle > 15)
                {
                    trails.transform.parent = COM;
                    trails.transform.localPosition = Vector3.zero;
                    trails.transform.localEulerAngles = Vector3.zero;
                    if (PlayerPrefs.GetInt("SFX", 1) == 1 && audio.isPlaying == false && carScript.state != "crashed")
                    {
                        audio.Play();
                    }
                }
				
				if(turnAngle < 45)
				{
                    // Example: turnAngle 30 gives Map(30, 0, 60, 0, -45) = -22.5°. From 45 upward
                    // the wheels are held at -45°.
                    angle = Map(turnAngle, 0, 60, 0f, -45f);
					
                }
				else
				{
					angle = -45f;
				}



                // This sets the world yaw to COM's yaw plus the wheel offset, so the wheels follow
                // the car body. Roll is zeroed, and the right wheel copies the left wheel's pitch.
                wheelLeft.eulerAngles = new Vector3(wheelLeft.eulerAngles.x, COM.eulerAngles.y + angle, 0f);
                wheelRight.eulerAngles = new Vector3(wheelLeft.eulerAngles.x, COM.eulerAngles.y + angle, 0f);
            }
			else if(turnAngle < -2f)
			{
                if (turnAngle < -23f)
                {
                    smokeEmit.enabled = true;

                }
                if (turnAngle < -15)
                {
                    trails.transform.parent = COM;
                    trails.transform.localPosition = Vector3.zero;
                    trails.transform.localEulerAngles = Vector3.zero;
                    if (PlayerPrefs.GetInt("SFX", 1) == 1 && audio.isPlaying == false && carScript.state != "crashed")
                    {
                        audio.Play();
                    }
                }

                if (turnAngle > -45)
				{
                    angle = Map(turnAngle, 0, -60, 0f, 45f);

                }
				else 
				{
					angle = 45f;
				}

                wheelLeft.eulerAngles = new Vector3(wheelLeft.localEulerAngles.x, COM.eulerAngles.y + angle, 0f);
                wheelRight.eulerAngles = new Vector3(wheelLeft.localEulerAngles.x, COM.eulerAngles.y + angle, 0f);
            }
			else 
			{
                smokeEmit.enabled = false;
                audio.Stop();
            }
		}

		if(SceneManager.GetActiveScene().name != "Garage")
		{
			RotateCar();
       }

	}

	public void FixedUpdate()
	{	
		

	}

	public void RotateCar()
	{
        // This is a local that restarts at zero on each call, so the damping below carries no
        // velocity from frame to frame. Each frame only moves turnAngle part of the way toward its
        // target.
        float SmoothVelocity = 0f;

        if (lerpCurrTime < lerpTotalTime)
        {
            lerpCurrTime = lerpCurrTime + Time.deltaTime;
        }

        // COM aims at where turnHelper was placed on the previous frame, because the helper is
        // moved further down.
        COM.LookAt(turnHelper);
        deltaX2 = dragPosX * sensitivity;
       
        float diffX = deltaX2;

        if (diffX >= dragThreshold)
        {
            if (diffX < maxSteering)
            {
                // Example with sensitivity 1: diffX 125.5 gives a target of (124.5 × -60) / 249 =
                // -30°, and turnPos -3.
                turnPos = Map(diffX, dragThreshold, maxSteering, 0, -6);
                turnAngle = Mathf.SmoothDampAngle(turnAngle, Map(diffX, dragThreshold, maxSteering, 0, -60), ref SmoothVelocity, 0.06f);
                // Rotating (0, 0, -6) about the up axis places the helper 6 units out, at the turn
                // angle.
                turnHelper.localPosition = Quaternion.AngleAxis(turnAngle, Vector3.up) * (Vector3.forward * -6);
            }
            else
            {

                // Clamping deltaX2 keeps turnFactor within ±1.
                deltaX2 = maxSteering;
                turnAngle = Mathf.SmoothDampAngle(turnAngle, -60, ref SmoothVelocity, 0.06f);
                turnHelper.localPosition = Quaternion.AngleAxis(turnAngle, Vector3.up) * (Vector3.forward * -6);
            }

        }
        else if (diffX <= -dragThreshold)
        {
            if (diffX > -maxSteering)
            {
                turnPos = Map(diffX, -dragThreshold, -maxSteering, 0, 6);
                turnAngle = Mathf.SmoothDampAngle(turnAngle, Map(diffX, -dragThreshold, -maxSteering, 0, 60), ref SmoothVelocity, 0.06f);
                turnHelper.localPosition = Quaternion.AngleAxis(turnAngle, Vector3.up) * (Vector3.forward * -6);
            }
            else
            {

                deltaX2 = -maxSteering;
                turnAngle = Mathf.SmoothDampAngle(turnAngle, 60, ref SmoothVelocity, 0.06f);
                turnHelper.localPosition = Quaternion.AngleAxis(turnAngle, Vector3.up) * (Vector3.forward * -6);
            }
        }
        else
        {
            
            // With no input, turnAngle eases back to 0 using a longer smooth time of 0.15.
            turnAngle = Mathf.SmoothDamp(turnAngle, 0f, ref SmoothVelocity, 0.15f);
            turnHelper.localPosition = Quaternion.AngleAxis(turnAngle, Vector3.up) * (Vector3.forward * -6);
            
        }



        // for no drifting on idle
        if (turnAngle > 1f)
        {


            turnFactor = Map(deltaX2, 0f, maxSteering, 0f, -1f);
            // This yaws the car by 1% of turnAngle each frame. For example, turnAngle 30 turns it
            // 0.3° per frame.
            COM.parent.eulerAngles += new Vector3(0f, 0.01f * turnAngle, 0f);
        }
        else if (turnAngle < -1f)
        {
            turnFactor = Map(deltaX2, 0f, -maxSteering, 0f, 1f);
            COM.parent.eulerAngles += new Vector3(0f, 0.01f * turnAngle, 0f);
        }
    }

    /// <summary>
    /// Clearing dragPosX makes RotateCar take the no-input branch and ease the steering back to
    /// straight.
    /// </summary>
    public void OnEndDrag(PointerEventData data)
	{
		beginDragPos = 0f;
		dragPosX = 0f;
		deltaX2 = 0f;
		lerpCurrTime = 0;
	}

	public void OnDrop(PointerEventData data)
	{

	}

	public void OnPointerUp (PointerEventData data)
	{
	}

	public void OnThumbUp()
	{

	}

	public void OnBeginDrag(PointerEventData data)
	{
		beginDragPos = data.position.x;
		lerpCurrTime = 0;

	}

	public void OnDrag(PointerEventData data)
	{
        float deltaX = data.delta.x;
        float deltaY = data.delta.y;

        if (data.delta.x != 0)
		{
			// Scaling to a 1080-pixel width makes a swipe mean the same across screens. On a
			// 540-wide screen, a 10-pixel move adds 20. This runs in every scene and mode.
			dragPosX += data.delta.x * (1080f/Screen.width);
		}

        if (!carScript.rewinding)
        {
            if (SceneManager.GetActiveScene().name == "Garage")
            {
                #region Garage
                if (deltaX > 1 )
                {
                    if (deltaX < maxSteering)
                    {
                        // Example in Garage: deltaX 10 with sensitivity 4 rotates -200 × deltaTime
                        // degrees, about -3.3° at 60 fps. The frame's delta is capped at
                        // maxSteering.
                        car.transform.Rotate(Vector3.up * Time.deltaTime * -sensitivity * deltaX * 5f);
                    }
                    else
                    {
                        car.transform.Rotate(Vector3.up * Time.deltaTime * -sensitivity * maxSteering * 5f);
                    }
                } else if (deltaX < -1)
                {
                    if (deltaX > -maxSteering)
                    {
                        car.transform.Rotate(Vector3.up * Time.deltaTime * -sensitivity * deltaX * 5f);

                    }
                    else
                    {
                        // deltaX is negative here, so using +sensitivity keeps the same spin
                        // direction as the unclamped branch.
                        car.transform.Rotate(Vector3.up * Time.deltaTime * sensitivity * maxSteering * 5f);

                    }

                }
                #endregion
            }
        }
        else
        {
            currentRotationAngle = Camera.main.transform.eulerAngles.x;
            deltaAngle = 10f * -deltaY * Time.deltaTime;

            // Keeps the camera's pitch between 2° and 45°. For example, at 40° a step of +8 is cut
            // down to +5.
            if (currentRotationAngle + deltaAngle > 45f)
            {
                deltaAngle = 45f - currentRotationAngle;
            }
            else if (currentRotationAngle + deltaAngle < 2f)
            {
                deltaAngle = (2f - currentRotationAngle);
            }
            // Orbits around the car: drags left and right yaw the camera about the world up axis,
            // and vertical drags pitch it about its own right axis.
            Camera.main.transform.RotateAround(carScript.gameObject.transform.position, Vector3.up, deltaX * 10f * Time.deltaTime);
            Camera.main.transform.RotateAround(carScript.gameObject.transform.position, Camera.main.gameObject.transform.right, deltaAngle);
        }

    }


	/// <summary>
	/// A linear remap with no clamping, so inputs outside the range extrapolate. Equal in_min and
	/// in_max divide by zero. Example: Map(30, 0, 60, 0, -45) = -22.5.
	/// </summary>
	public float Map (float x, float in_min, float in_max, float out_min, float out_max)
	{
		return (x - in_min) * (out_max - out_min) / (in_max - in_min) + out_min;
	}





	#region Functions for Controlling the car's wheels
	/// <summary>
	/// Straightens the wheels, COM and its parent, and centres turnHelper but keeps its z.
	/// turnAngle is not cleared, so RotateCar eases it back to zero over the next frames. Unity
	/// also calls a method named Reset in the editor when the component is reset.
	/// </summary>
	public void Reset()
	{
		wheelLeft.localEulerAngles = new Vector3(0f, -180, 0f);
		wheelRight.localEulerAngles = new Vector3(0f, -180, 0f);
		dragPosX = 0f;
		COM.parent.localEulerAngles = Vector3.zero;
		COM.localEulerAngles = Vector3.zero;


        turnHelper.localPosition = new Vector3(0, 0, turnHelper.localPosition.z);
    }

    #endregion

}
