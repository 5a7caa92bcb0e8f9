using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The level's score. One per level, made on first use; score is static so the score screens of
/// the next scene can read it. Kills earn points by character; winning adds the bonuses once.
/// </summary>
public class GameScore : MonoBehaviour
{
	public static int score;

	static GameScore instance;

	/// <summary>
	/// One entry per enemy counted in the level (each adds 1 on Start).
	/// </summary>
	public List<int> Enemies = new List<int>();

	public bool DamageReceived;

	public bool AgentADetected;

	// Points per kill, indexed by Characters.
	int[] characterPoints = { 100, 150, 200, 150, 200, 200, 250, 300 };
	int noDamageBonus = 500;
	int undetectedBonus = 500;
	int allEnemiesBonus = 500;
	int weaponBonus = 100;

	int kills;
	List<int> weaponsUsed = new List<int>();
	bool bonusGiven;

	public static GameScore Instance
	{
		get
		{
			if (!instance)
				new GameObject("GameScore").AddComponent<GameScore>();
			return instance;
		}
	}

	void Awake()
	{
		instance = this;
		score = 0;
	}

	void Update()
	{
		if (MissionAccomplished.showWinWindow && !bonusGiven)
		{
			bonusGiven = true;
			if (!DamageReceived)
				score += noDamageBonus;
			if (!AgentADetected)
				score += undetectedBonus;
			if (kills >= Enemies.Count)
				score += allEnemiesBonus;
			score += weaponBonus * weaponsUsed.Count;
		}
	}

	/// <summary>
	/// A kill: the character's points, and the weapon counts as used.
	/// </summary>
	public void ScoreKiller(int character, int weaponID)
	{
		kills++;
		score += characterPoints[character];
		SetWeaponId(weaponID);
	}

	/// <summary>
	/// The weapon the agent attacks with; each different weapon used adds to the win bonus.
	/// </summary>
	public void SetWeaponId(int weaponID)
	{
		if (!weaponsUsed.Contains(weaponID))
			weaponsUsed.Add(weaponID);
	}
}
