using UnityEngine;
using UnityEngine.Analytics;

public class Button_Store : MonoBehaviour {

	public GameObject storePanel;

	// Use this for initialization
	void Start () {
		// The panel must be active at Start so it can be found by name. It is hidden right after.
		storePanel = GameObject.Find ("Panel_Store");
		storePanel.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void CloseStorePanel()
	{
		storePanel.SetActive (false);
	}

	public void OpenStorePanel() {
		storePanel.SetActive (true);
		// Each opening logs an OpenedStore analytics event.
		Analytics.CustomEvent("OpenedStore");
	}
}
