/*
 * Button handlers that each load one track scene, first playing this object's AudioSource when
 * sound effects are on.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Track_Selection : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void LoadTrack_1()
	{
        // The SFX key reads as 1 when unset, so the click sound plays until it is stored as
        // another value.
        if (PlayerPrefs.GetInt("SFX", 1) == 1)
        {
            GetComponent<AudioSource>().Play();
        }

        SceneManager.LoadScene("Track_1");
	}

	public void LoadTrack_2()
	{
        if (PlayerPrefs.GetInt("SFX", 1) == 1)
        {
            GetComponent<AudioSource>().Play();
        }
        SceneManager.LoadScene("Track_2");
	}

	public void LoadTrack_3()
	{
        if (PlayerPrefs.GetInt("SFX", 1) == 1)
        {
            GetComponent<AudioSource>().Play();
        }
        SceneManager.LoadScene("Track_3");
	}
}
