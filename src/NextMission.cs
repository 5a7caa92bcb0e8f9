/*
 * On start, immediately loads the level after the current one. LevelAA_n goes to LevelAA_(n+1), so
 * LevelAA_3 loads LevelAA_4, while LevelAA_12 loads the campaign scene instead.
 */
using UnityEngine;

public class NextMission : MonoBehaviour
{
	// Use this for initialization
	void Start (){
		string currentLevelString = Application.loadedLevelName;
		LoadNextLevel (currentLevelString);
		
	}
	
	private void LoadNextLevel(string current) {
		for (int i = 0; i <= 12; i++) {
			if (Application.loadedLevelName == "LevelAA_" + (i+1)) {
				if (Application.loadedLevelName == "LevelAA_12") {
					Application.LoadLevel("[4]Campaign");
				} else {
					Application.LoadLevel("LevelAA_" + (i+2));	
				}
			}
		}	
	}
	

	
}
