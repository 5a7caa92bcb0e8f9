using UnityEngine;

/// <summary>
/// The weapon chosen for the agent to use on this enemy, set from the enemy's circle of weapon
/// icons (WeaponIconClicked); -1 is none.
/// </summary>
public class SelectWeaponToAttack_CircularButtonList : MonoBehaviour
{
	public int ActualSelected = -1;

	void setActualWeapon(int weaponID)
	{
		ActualSelected = weaponID;
	}
}
