using UnityEngine;

/// <summary>
/// The level clock. From levelTime seconds it counts down only in the game screen (the tactic view
/// is paused), halts while stopTime is set or once the target is dead, and at zero sets
/// MissionAccomplished.timeFinished.
/// </summary>
public class Timer : MonoBehaviour
{
	public static bool stopTime;

	public float levelTime;

	float timeLeft;

	void Start()
	{
		stopTime = false;
		timeLeft = levelTime;
	}

	void Update()
	{
		if (stopTime || MissionAccomplished.assassinationAccomplished || GamePlayManager.InGameScreen != InGameScreens.Game)
			return;

		timeLeft -= Time.deltaTime;
		if (timeLeft <= 0)
			MissionAccomplished.timeFinished = true;
	}
}
