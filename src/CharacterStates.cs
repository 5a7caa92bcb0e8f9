/*
 * Names thirteen character states, implicitly valued 0 through 12 in declaration order.
 */
using UnityEngine;

public enum CharacterStates {
	Idle_Standar,
	Shoot,
	Die,
	Walk,
	Run,
	Idle_Combat,
	Throwing_Grenade,
	Planting_Mine,
	AttackGarrote,
	AttackGarroteKick,
	MaskPut,
	MaskRemove,
	Kick
}
