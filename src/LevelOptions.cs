/*
 * Hides the object tagged GUIOptions at start, and a click shows it and hides rootGUI.
 */
using UnityEngine;

public class LevelOptions : MonoBehaviour
{
	public GameObject rootGUI;
	GameObject rootOptions;

	void Start ()
	{
		rootOptions = GameObject.FindGameObjectWithTag ("GUIOptions");
		rootOptions.SetActive(false);
	}

	void OnClick ()
	{
		rootOptions.SetActive(true);
		rootGUI.SetActive(false);
		
	}

}
