/*
 * Weapon unlock state and weapon type enums; each defaults to its first member.
 */
using UnityEngine;

public enum WeaponState {
	Locked,
	Unlocked,
	Purchased
}

public enum WeaponType{
	Proyectil,
	Granada,
	Apoyo
}
