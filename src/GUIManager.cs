using UnityEngine;

/// <summary>
/// The in-game GUI (the "GUI" object): the play button, the run (up) and stop (down) buttons held,
/// and clearing the weapon chosen on an enemy tapped on the screen.
/// </summary>
public class GUIManager : MonoBehaviour
{
	public static bool upButton;
	public static bool downButton;

	public GameObject playButton;
	public GameObject runButton;
	public GameObject stopButton;

	void Start ()
	{
		UIEventListener.Get (playButton).onClick += PlayGame;
		UIEventListener.Get (runButton).onPress += HoldRun;
		UIEventListener.Get (stopButton).onPress += HoldStop;
	}

	void PlayGame (GameObject button)
	{
		GamePlayManager.InGameScreen = InGameScreens.Game;
	}

	void HoldRun (GameObject button, bool pressed)
	{
		upButton = pressed;
	}

	void HoldStop (GameObject button, bool pressed)
	{
		downButton = pressed;
	}

	void RemoveWeaponEnemy(Vector3 screenPosition)
	{
		RaycastHit hit;
		if (Physics.Raycast(Camera.main.ScreenPointToRay(screenPosition), out hit)) {
			SelectWeaponToAttack_CircularButtonList selector = hit.transform.GetComponent<SelectWeaponToAttack_CircularButtonList>();
			if (selector)
				selector.ActualSelected = -1;
		}
	}
}
