/*
 * Serializable player record of level, hit points, selected weapon index and weapon list; among
 * its private fields, Unity serializes only playerLevel and maxHP.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class Player
{
	int actualWeaponID;
	[SerializeField]
	int playerLevel;

	int actualHP = 3;//default value
	[SerializeField]
	int maxHP = 3;//default value
	List<Weapon> weapons = new List<Weapon>();

	#region Setters && Getters
	public int ActualWeaponID
	{
		get{ return this.actualWeaponID; }
		set{ this.actualWeaponID = value; }
	}

	public Weapon ActualWeapon
	{
		get
		{ 
			// -1 falls back to the first weapon; any index, that fallback included, throws if the
			// list is too short.
			if(this.actualWeaponID == -1)
				return weapons[0];
			else
				return weapons[this.actualWeaponID]; 
		}
	}

	public int ActualHP
	{
		get{ return this.actualHP; }
		set{ this.actualHP = value; }
	}

	public int MaxHP
	{
		get{ return this.maxHP; }
		set{ this.maxHP = value; }
	}

	public int PlayerLevel
	{
		get{ return this.playerLevel; }
		set{ this.playerLevel = value; }
	}

	public List<Weapon> Weapons
	{
		get{ return this.weapons; }
		set{ this.weapons = value; }
	}

	#endregion

}
