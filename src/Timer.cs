using UnityEngine;

/// <summary>
/// The level clock. From levelTime seconds it counts down only in the game screen (the tactic view
/// is paused), halts while stopTime is set or once the target is dead (on the levels that need the
/// demolition too, once both are done), and at zero sets MissionAccomplished.timeFinished.
/// </summary>
public class Timer : MonoBehaviour
{
	public static bool stopTime;

	public float levelTime;

	float timeLeft;
	bool demolitionLevel;

	void Start()
	{
		stopTime = false;
		timeLeft = levelTime;
		// The levels MissionAccomplished wins only on both missions.
		string level = Application.loadedLevelName;
		demolitionLevel = level == "Level_DM_4" || level == "Level_DM_8" || level == "Level_DM_12";
	}

	void Update()
	{
		if (stopTime || (MissionAccomplished.assassinationAccomplished && (MissionAccomplished.demolitionAccomplished || !demolitionLevel)) || GamePlayManager.InGameScreen != InGameScreens.Game)
			return;

		timeLeft -= Time.deltaTime;
		if (timeLeft <= 0)
			MissionAccomplished.timeFinished = true;
	}
}
