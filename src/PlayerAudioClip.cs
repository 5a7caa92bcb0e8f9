/*
 * Eleven player sound clips, implicitly valued 0 through 10 in declaration order.
 */
using UnityEngine;

public enum PlayerAudioClip {
	Trow,
	Attack_Throwing_Knife,
	Electrocuted,
	Put_Thug_Mask,
	Remove_Thug_Mask,
	Running,
	Shooting_AssaultRif,
	Shooting_Gun,
	Shooting_RPG,
	Throwing_Grenade,
	Walking
}
