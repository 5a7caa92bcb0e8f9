/*
 * Lists eight enemy states, valued 0 through 7 in declaration order.
 */
using UnityEngine;

public enum EnemyState {
	Patrol,
	Attack_1,
	Attack_2,
	Follow,
	PatrolRotating,
	Dormant,
	Die,
	DieGarrote
}
