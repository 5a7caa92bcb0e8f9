using UnityEngine;

/// <summary>
/// The level clock. It counts down only in the game screen (the tactic view is paused), halts
/// while stopTime is set or once the target is dead, and at zero sets
/// MissionAccomplished.timeFinished. Shows the time left as m:ss on a UILabel of its object.
/// </summary>
public class Timer : MonoBehaviour
{
	public static bool stopTime;

	/// <summary>
	/// Seconds the level gives.
	/// </summary>
	public float levelTime = 300;

	float timeLeft;
	UILabel label;

	void Start()
	{
		stopTime = false;
		timeLeft = levelTime;
		label = GetComponent<UILabel>();
		ShowTime();
	}

	void Update()
	{
		if (stopTime || MissionAccomplished.assassinationAccomplished || GamePlayManager.InGameScreen != InGameScreens.Game)
			return;

		timeLeft -= Time.deltaTime;
		if (timeLeft <= 0)
		{
			timeLeft = 0;
			stopTime = true;
			MissionAccomplished.timeFinished = true;
		}
		ShowTime();
	}

	void ShowTime()
	{
		if (label)
		{
			int seconds = (int)System.Math.Ceiling(timeLeft);
			label.text = (seconds / 60) + ":" + (seconds % 60).ToString("00");
		}
	}
}
