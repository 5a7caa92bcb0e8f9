using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The one battle of the scene: the agents in battle in order of entry, and whose turn it is. The
/// first to enter an empty battle gets the turn; SwithTurn passes it to the next in order and back
/// to the first after the last; an agent leaving with the turn passes it on. A destroyed or hidden
/// agent can no longer act, so it leaves on the next check.
/// </summary>
public static class BattleController
{
	/// <summary>
	/// Seconds an enemy waits after its attack before its turn logic goes on.
	/// </summary>
	public static float TurnDuration = 1f;

	static List<Battle_Agent> agents = new List<Battle_Agent>();
	static int turn = -1;

	public static void SwithTurn()
	{
		Clean();
		if (agents.Count > 0)
			turn = (turn + 1) % agents.Count;
	}

	internal static void Enter(Battle_Agent agent)
	{
		Clean();
		if (agents.Contains(agent))
			return;
		agents.Add(agent);
		if (turn == -1)
			turn = 0;
	}

	internal static void Exit(Battle_Agent agent)
	{
		Clean();
		int i = agents.IndexOf(agent);
		if (i != -1)
			RemoveAt(i);
	}

	internal static bool HasTurn(Battle_Agent agent)
	{
		Clean();
		return turn != -1 && agents[turn] == agent;
	}

	static void Clean()
	{
		for (int i = agents.Count - 1; i >= 0; i--) {
			if (!agents[i] || !agents[i].gameObject.activeInHierarchy)
				RemoveAt(i);
		}
	}

	/// <summary>
	/// The agents after the removed one move up one place; the turn stays with the same agent, or,
	/// if the removed one had it, goes to the one that now takes its place (the first after the
	/// last).
	/// </summary>
	static void RemoveAt(int i)
	{
		agents.RemoveAt(i);
		if (agents.Count == 0)
			turn = -1;
		else if (i < turn)
			turn--;
		else if (i == turn)
			turn = turn % agents.Count;
	}
}
