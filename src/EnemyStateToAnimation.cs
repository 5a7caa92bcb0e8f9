/*
 * Twelve animation states valued 0 to 11; Patrol here is 1, not 0.
 */
using UnityEngine;

public enum EnemyStateToAnimation {
	Idle,
	Patrol,
	Shoot,
	Melee,
	Rush,
	Combat,
	Alert,
	DieKnife,
	DieProyectil,
	DieElectrocution,
	DieGarrote,
	DieExplosion
}
