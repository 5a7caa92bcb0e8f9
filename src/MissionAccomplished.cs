/*
 * Decides each frame whether the level is won or lost, using static mission flags, and after a
 * delay raises the flags that request the win or lose window. Start clears every flag and records
 * the scene name. DetectMissions picks the outcome and ActivateTimer counts the delay. A win also
 * marks the current level complete and saves once.
 */
using UnityEngine;

public class MissionAccomplished : MonoBehaviour
{
	[System.NonSerialized]
	public static bool assassinationAccomplished;

	[System.NonSerialized]
	public static bool demolitionAccomplished;

	[System.NonSerialized]
	public static bool timeFinished;

	[System.NonSerialized]
	public static bool showWinWindow;

	[System.NonSerialized]
	public static bool showLoseWindow;

	[System.NonSerialized]
	public static bool playerKilled;

	public static int secondsToShowWin = 3;

	public static int secondsToShowLose = 3;

	/// <summary>
	/// Seconds spent so far in a win or lose state. Both states share it, and only Start resets it.
	/// </summary>
	float timer;
	bool activateScreen;
	string currentLevel = string.Empty;

	void Start ()
	{
		playerKilled = false;
		assassinationAccomplished = false;
		demolitionAccomplished = false;
		timeFinished = false;
		showWinWindow = false;
		showLoseWindow = false;
		activateScreen = false;

		timer = 0.0f;

		currentLevel = Application.loadedLevelName;

		DetectMissions ();
	}

	void Update () 
	{
		DetectMissions ();
	

	}
	/// <summary>
	/// Levels DM_4, DM_8 and DM_12 need both assassination and demolition to win, lose when time
	/// runs out with either undone, and a loss there also forces the tactic view. Other levels win
	/// on assassination before time runs out and lose when time runs out without it.
	/// </summary>
	public void DetectMissions ()
	{
		//Missions
		if (currentLevel ==  "Level_DM_4" || currentLevel == "Level_DM_8" || currentLevel == "Level_DM_12") {
			// Win is checked first, so finishing both missions wins even if time has also run out.
			if (assassinationAccomplished == true && demolitionAccomplished == true) {
				ActivateTimer ("Winner");				
				if (activateScreen == true && showWinWindow == false) {					
					showWinWindow = true;
				}		
				
			} else if ((assassinationAccomplished == false || demolitionAccomplished == false) && timeFinished == true) {		
				ActivateTimer ("Loser");
				if (activateScreen == true && showLoseWindow == false) {
					showLoseWindow = true;
				}
				GamePlayManager.InGameScreen = InGameScreens.Tactic;
			} 
		}else if ((assassinationAccomplished == true && timeFinished == false)) {
			if (currentLevel == "Level_DM_0") {
				ActivateTimer ("Winner");
				if (activateScreen == true && showWinWindow == false) {					
					showWinWindow = true;
				}
			} else {
				ActivateTimer ("Winner");
				if (activateScreen == true && showWinWindow == false) {					
					showWinWindow = true;
				}
			}
				
		} else if ((assassinationAccomplished == false && timeFinished == true)) {
			
			ActivateTimer ("Loser");
			if (activateScreen == true && showLoseWindow == false) {
				showLoseWindow = true;
			}
			
		} 

	}

	private void ActivateTimer (string state) {
		if (state == "Winner") {
			// Counts up to secondsToShowWin (3 by default), then on the next call marks the level
			// complete and saves. The !activateScreen check limits this to one time.
			if (timer < secondsToShowWin) {
				timer = timer + Time.deltaTime;
			} else if (!activateScreen) {
				activateScreen = true;
				GameManager.AA.Levels[GameManager.AA.ActualLevelID].LevelComplete = true;
				DataManager.Save();
			}
		} else if (state == "Loser") {
			if (timer < secondsToShowLose) {
				timer = timer + Time.deltaTime;
			} else {
				// Unlike the win path, a loss saves no progress.
				activateScreen = true;
			}
		} 
		
	}
}
