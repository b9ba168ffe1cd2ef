using UnityEngine;
using UnityEngine.Advertisements;

public class Button_Retry : MonoBehaviour
{

	public Car_Movement carScript;
	public Scene sceneScript;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void Reset ()
	{
		// Each retry adds one to the stored AdCounter, which starts from 0.
		PlayerPrefs.SetInt ("AdCounter", PlayerPrefs.GetInt ("AdCounter", 0) + 1);
		GameObject.FindWithTag("Player").GetComponent<Car_Movement> ().ResetCar ();
		GameObject.Find("Scene").GetComponent<Scene> ().Reset ();
		// Time scale returns to 1 only after the car and the scene have been reset.
		Time.timeScale = 1f;
	}

}
