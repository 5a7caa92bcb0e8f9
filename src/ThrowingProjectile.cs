// Stand-in for the game's missing ThrowingProjectile (GAPS.md §4), written from its callers.
using UnityEngine;
using System.Collections;

/// <summary>
/// The agent's grenade throw. ThrowingBomb is true from the throw until the grenade lands, the
/// flight lasting the distance over speed; a disabled component (a dead agent) does not throw.
/// </summary>
public class ThrowingProjectile : MonoBehaviour
{
	public static bool ThrowingBomb;

	public float speed = 10f;

	void Awake()
	{
		ThrowingBomb = false;
	}

	public void Throw(Vector3 point)
	{
		if (!enabled || ThrowingBomb)
			return;
		StartCoroutine(Fly(Vector3.Distance(transform.position, point) / speed));
	}

	IEnumerator Fly(float time)
	{
		ThrowingBomb = true;
		while (time > 0) {
			time -= Time.deltaTime;
			yield return null;
		}
		ThrowingBomb = false;
	}
}
