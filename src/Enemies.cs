/*
 * Names ten enemy kinds valued 0 through 9; reordering entries changes their values.
 */
using UnityEngine;

public enum Enemies {
	Dog1,
	Dog2,
	Drone1,
	Drone2,
	GenericThug,
	HeavyThug1,
	HeavyThug2,
	Turret,
	AssassinationTarget,
	AssassinThug
}
