/*
 * Loads saved data in Awake, before scene scripts run Start.
 */
using UnityEngine;

public class GUI_InGame : MonoBehaviour {

	void Awake () 
	{
		DataManager.Load();
	}

	void Update()
	{

	}
}
