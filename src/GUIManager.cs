using UnityEngine;

/// <summary>
/// The in-game GUI (the "GUI" object): the run (up) and stop (down) buttons held, and clearing the
/// weapon chosen on an enemy tapped on the screen.
/// </summary>
public class GUIManager : MonoBehaviour
{
	public static bool upButton;
	public static bool downButton;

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
