using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The ghost car: plays the best run on track 1 back, one recorded frame per physics step.
/// </summary>
public class Shadow_Car : MonoBehaviour {

	public int frame;

	void FixedUpdate () {
		// Nothing moves while there is no best run or it has played out.
		if (frame < GameControl.control.shadowPosTrack1.Count)
		{
			transform.position = GameControl.control.shadowPosTrack1[frame];
			transform.eulerAngles = GameControl.control.shadowRotTrack1[frame];
			frame++;
		}
	}

	/// <summary>
	/// Copies the car's recording, since ResetCar clears the car's lists right after.
	/// </summary>
	public void UpdateShadow()
	{
		Car_Movement carScript = GameObject.FindWithTag("Player").GetComponent<Car_Movement>();
		GameControl.control.shadowPosTrack1 = new List<SerializableVector3>(carScript.shadowPos);
		GameControl.control.shadowRotTrack1 = new List<SerializableVector3>(carScript.shadowRot);
	}

	public void Reset()
	{
		frame = 0;
	}
}
