/*
 * Shows the options and weapon-selected objects only while the in-game screen is Tactic, and hides
 * them otherwise.
 */
using UnityEngine;

public class ActivateTacticInterface : MonoBehaviour {
	
	public GameObject options;
	public GameObject weaponSelected;
	private Animator at;
	void Update () 
	{
		if(GamePlayManager.InGameScreen == InGameScreens.Tactic)
		{
			options.SetActive(true);
			weaponSelected.SetActive(true);
		}
		else
		{
			options.SetActive(false);
			weaponSelected.SetActive(false);
		}
	}
}
