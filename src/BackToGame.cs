/*
 * On click, reactivates the GUI-tagged root found at Start and hides the options panel.
 */
using UnityEngine;

public class BackToGame : MonoBehaviour {

    public GameObject rootOptions;

    GameObject rootGUI;

	// Use this for initialization
	void Start () {
        rootGUI = GameObject.FindGameObjectWithTag("GUI");
	}
	
	void OnClick () {
        rootGUI.SetActive(true);
        rootOptions.SetActive(false);
	}

}
