/*
 * Four target states; Null is 0, the default value of the enum.
 */
using UnityEngine;

public enum TargetState{
	Null,
	Behind,
	Front,
	Side
}
