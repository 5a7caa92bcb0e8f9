/*
 * Identifies twenty-one enemy sound clips, mostly grouped by enemy kind, with implicit values 0
 * through 20; inserting an entry shifts every later value.
 */
using UnityEngine;

public enum EnemyAudioClip {
	Detecting_Agent,
	Die_Trowing_Knife,
	Die_Shotgun_AssaultRif,
	Die_Explosion,
	Dog_Assaulting,
	Dog_Biting_Agent,
	Dog_Die_Explosion,
	Dog_Die_Shot,
	Dog_Die_Throwing_Knife,
	Drone_Assaulting,
	Drone_Exploding,
	Drone_Get_Throwing_Knife,
	Drone_Shooting,
	Electrocuted,
	Heavy_Thug_Melee_Attack,
	Heavy_Thug_Assaulting,
	Shooting,
	Suffocate_Garrote,
	Turret_Explotion,
	Turret_Get_Throwing_Knife,
	Turret_Shoot,
}
