/*
 * Lists two bomb kinds, valued 0 and 1 in declaration order.
 */
using UnityEngine;


public enum BombType {
	Bacon,
	Stun_Granade
}
