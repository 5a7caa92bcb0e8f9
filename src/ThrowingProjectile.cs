using UnityEngine;

/// <summary>
/// The agent's grenade throw (a component on the agent, disabled when it dies). ThrowingBomb is
/// true while a grenade is in the air; nothing in the project throws one, so it stays false.
/// </summary>
public class ThrowingProjectile : MonoBehaviour
{
	public static bool ThrowingBomb;
}
