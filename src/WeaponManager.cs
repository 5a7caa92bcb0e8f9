using UnityEngine;

/// <summary>
/// An enemy's weapon object. base_weapon is its model (the Base_Weapon on the same object unless
/// set); Shoot(damage) fires it at the target of the enemy that holds it.
/// </summary>
public class WeaponManager : MonoBehaviour
{
	public Base_Weapon base_weapon;

	void Awake()
	{
		if (!base_weapon)
			base_weapon = GetComponent<Base_Weapon>();
	}

	/// <summary>
	/// The holder is the nearest VisionAgent on this object or above it.
	/// </summary>
	void Shoot(float damage)
	{
		Transform holder = transform;
		while (!holder.GetComponent<VisionAgent>())
			holder = holder.parent;
		Transform target = holder.GetComponent<VisionAgent>().Target;
		if (!target)
			return;

		if (base_weapon.effectName != null)
			PoolManager.Pools["Particles"].Spawn(base_weapon.effectName, base_weapon.ShootPoint.position, Quaternion.LookRotation((target.position - base_weapon.ShootPoint.position).normalized));

		target.SendMessage("SetWhoHurtMe", base_weapon.WeaponName.ToString(), SendMessageOptions.DontRequireReceiver);
		target.SendMessage("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
	}
}
