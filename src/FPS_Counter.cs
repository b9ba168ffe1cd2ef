using UnityEngine;
using UnityEngine.UI;

public class FPS_Counter : MonoBehaviour {

    public Text t;

    // Use this for initialization
    void Start () {
        t = GetComponent<Text>();
        //check if platform is windows editor or Android
        Application.targetFrameRate = 6000;
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
        }
        else if (Application.platform == RuntimePlatform.Android)
        {

        }
    }

    // Update is called once per frame
    void Update () {
        FPSCounter();
    }
    public void FPSCounter()
    {
        // Shows the rate for one frame only, so the value changes every frame.
        t.text = (1.0f / Time.deltaTime).ToString();
    }
}
