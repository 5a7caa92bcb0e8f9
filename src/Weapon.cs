/*
 * Weapon shop and upgrade record: ownership flags, price, state and per-skill stat tables keyed by
 * skill name. ApplyUpgrade and BuyWeapon spend MagnifiCENTS from GameManager.AA; ApplyUpgrade also
 * sets achievement flags and calls DataManager.Save.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class Weapon {
	
	int Id;
	
	bool unlocked;
	bool purchased;
	
	string weaponName;
	WeaponType weaponType;
	SerializableDictionary<string,int> weaponSkills = new SerializableDictionary<string, int>();
	string description;
	
	WeaponState weaponState;
	int price;

	/// <summary>
	/// For each skill, nextUpgradeId is the index of the next step in upgrades and upgradesPrices;
	/// both are read at that index, so upgradesPrices needs at least as many entries as upgrades.
	/// </summary>
	SerializableDictionary<string,int> nextUpgradeId = new SerializableDictionary<string, int>();
	SerializableDictionary<string,List<int>> upgrades = new SerializableDictionary<string, List<int>>();
	SerializableDictionary<string,List<int>> upgradesPrices = new SerializableDictionary<string, List<int>>();
	
	#region Setters && Getters
	public int ID
	{
		get{ return this.Id; }
		set{ this.Id = value; }
	}
	public bool Unlocked
	{
		get{ return this.unlocked; }
		set{ this.unlocked = value; }
	}
	
	public bool Purchased
	{
		get{ return this.purchased; }
		set{ this.purchased = value; }
	}
	
	public string WeaponName
	{
		get{ return this.weaponName; }
		set{ this.weaponName = value; }
	}
	
	public WeaponType WeaponType
	{
		get{ return this.weaponType; }
		set{ this.weaponType = value; }
	}

	public SerializableDictionary<string,int> WeaponSkils
	{
		get{ return this.weaponSkills; }
		set{ this.weaponSkills = value; }
	}

	public string Description
	{
		get{ return this.description; }
		set{ this.description = value; }
	}

	public WeaponState WeaponState
	{
		get{ return this.weaponState; }
		set{ this.weaponState = value; }
	}

	public int Price
	{
		get{ return this.price; }
		set{ this.price = value; }
	}

	public SerializableDictionary<string,int> NextUpgradeId
	{
		get{ return this.nextUpgradeId; }
		set{ this.nextUpgradeId = value; }
	}

	public SerializableDictionary<string,List<int>> Upgrades
	{
		get{ return this.upgrades; }
		set{ this.upgrades = value; }
	}

	public SerializableDictionary<string,List<int>> UpgradesPrices
	{
		get{ return this.upgradesPrices; }
		set{ this.upgradesPrices = value; }
	}
	#endregion

	/// <summary>
	/// The skill must be a key in all four tables or the indexer throws. Example: upgrades [1,2],
	/// prices [100,250], next 0, 300 coins gives skill +1, 200 coins, next 1; a second call then
	/// stops because 200 &lt; 250.
	/// </summary>
	public void ApplyUpgrade(string _skill)
	{
		if(NextUpgradeId[_skill]< Upgrades[_skill].Count)
		{
			if(GameManager.AA.MagnifiCENTS>=UpgradesPrices[_skill][NextUpgradeId[_skill]])
			{

				weaponSkills[_skill] += Upgrades[_skill][NextUpgradeId[_skill]];
				GameManager.AA.MagnifiCENTS -= UpgradesPrices[_skill][NextUpgradeId[_skill]];
				NextUpgradeId[_skill]++;

				// Reaching the last step of any skill other than HP sets flag 22; every successful
				// upgrade sets flag 21.
				if( _skill != "HP" && NextUpgradeId[_skill] == Upgrades[_skill].Count)
				{
					GameManager.AA.Achievements[22] = true;
				}

				GameManager.AA.Achievements[21] = true;

				DataManager.Save();
				
			}
			else
			{
				Debug.LogWarning("Insufficient MagnifiCENTS");
			}
			
		}
		else
		{
			Debug.LogWarning("No Upgrades Available");
		}
	}
	public void BuyWeapon()
	{
		if(GameManager.AA.MagnifiCENTS>=price)
		{
			GameManager.AA.MagnifiCENTS-=price;
			// Marks ownership through weaponState alone; unlike ApplyUpgrade, no save is triggered
			// here.
			weaponState = WeaponState.Purchased;
		}
		else
		{
			Debug.LogWarning("no hay dinero suficiente   "+
			                 price+"-"+GameManager.AA.MagnifiCENTS);
		}
	}
}
