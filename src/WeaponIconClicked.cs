/*
 * On click, sends this icon's weaponID to setActualWeapon on its sixth-level ancestor.
 */
using UnityEngine;

public class WeaponIconClicked : MonoBehaviour
{
	public int weaponID;

	void OnClick ()
	{
		bool estado =this.enabled;
		Debug.Log("clicado parce "+estado);

		transform.parent.parent.parent.parent.parent.parent.SendMessage
			("setActualWeapon",weaponID);
	}

	public void setWeaponID(int id)
	{
		weaponID = id;
	}
}
