using UnityEngine;
using UnityEngine.UI;

public class LockSystem : MonoBehaviour {

	// Each scene's locks are set up here, as GameControl's Awake only runs in the first scene.
	void Start () {
		Setup();
	}

	/// <summary>
	/// Hides the lock and whitens the button of every unlocked car; scenes without them are left
	/// alone.
	/// </summary>
	public void Setup()
	{
		foreach (int car in GameControl.control.carsUnlocked)
		{
			GameObject carLock = GameObject.Find("Image_Lock_" + car);
			if (carLock)
			{
				carLock.SetActive(false);
			}
			GameObject button = GameObject.Find("Button_Car_" + car);
			if (button)
			{
				button.GetComponent<Image>().color = Color.white;
			}
		}
	}
}
