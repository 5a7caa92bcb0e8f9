/*
 * Two screens: Tactic is 0, the default, and Game is 1.
 */
using UnityEngine;

public enum InGameScreens {
	Tactic,
	Game
}
