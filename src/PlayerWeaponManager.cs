using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The agent's weapons (the "WeaponsManager" object, its weapon models the Base_Weapon children):
/// shows the chosen one, hides them, and fires a weapon of the catalogue at a target. Each weapon
/// holds its "Capacidad" shots for the level; the last one tells the agent (PlayerOutOfBullet).
/// </summary>
public class PlayerWeaponManager : MonoBehaviour
{
	Dictionary<int, int> bullets = new Dictionary<int, int>();

	public void SetActiveWeapon()
	{
		string weaponName = GameManager.AA.Player.ActualWeapon.WeaponName;
		foreach (Base_Weapon model in GetComponentsInChildren<Base_Weapon>(true))
			model.gameObject.SetActive(model.WeaponName.ToString() == weaponName);
	}

	public void HideWeapon()
	{
		foreach (Base_Weapon model in GetComponentsInChildren<Base_Weapon>(true))
			model.gameObject.SetActive(false);
	}

	/// <summary>
	/// The target learns the weapon (GetWeaponID, SetWhoHurtMe before the damage, which picks its
	/// hit sound), takes its "DanoAtaque", and its "Funcion" seconds of effect: it ignores the agent
	/// (IgnorePlayer), and the bacon bomb also makes it shuttle (BaconBombAttack). With no shot left
	/// nothing is fired.
	/// </summary>
	public void Shoot(Transform target, int weaponID)
	{
		Weapon weapon = GameManager.AA.Weapons[weaponID];
		if (!bullets.ContainsKey(weaponID))
			bullets[weaponID] = weapon.WeaponSkils["Capacidad"];

		if (bullets[weaponID] > 0) {
			target.SendMessage("GetWeaponID", weaponID, SendMessageOptions.DontRequireReceiver);
			target.SendMessage("SetWhoHurtMe", weapon.WeaponName, SendMessageOptions.DontRequireReceiver);
			if (weapon.WeaponSkils.ContainsKey("DanoAtaque"))
				target.SendMessage("ApplyDamage", weapon.WeaponSkils["DanoAtaque"], SendMessageOptions.DontRequireReceiver);
			if (weapon.WeaponSkils.ContainsKey("Funcion")) {
				float seconds = weapon.WeaponSkils["Funcion"];
				target.SendMessage("IgnorePlayer", seconds, SendMessageOptions.DontRequireReceiver);
				if (weapon.WeaponName == "BaconBomb")
					target.SendMessage("BaconBombAttack", seconds, SendMessageOptions.DontRequireReceiver);
			}
			bullets[weaponID]--;
		}

		if (bullets[weaponID] <= 0)
			GameObject.FindWithTag("Player").SendMessage("PlayerOutOfBullet");
	}
}
