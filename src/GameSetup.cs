/*
 * Builds or restores the saved game profile when the scene starts. Awake loads it through
 * DataManager, but rebuilds it with CreateData in three cases: the inspector's DeleteData flag is
 * set, the build version stored in PlayerPrefs differs from buildVersion, or the loaded profile is
 * still marked FirstPlay. CreateData fills shared state on GameManager.AA in a fixed order:
 * thirteen levels, a catalogue of weapons with IDs 0 to 12 appended to the weapons field,
 * per-level enemy stat tables, achievement flags, objective slots and first-run settings. It then
 * saves. The enemy setups index Levels[0] to Levels[12], so they depend on the level list being
 * assigned first.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameSetup : MonoBehaviour {



	/// <summary>
	/// Starting balance set in the inspector. CreateData copies it into GameManager.AA on each
	/// rebuild, so changing it affects only rebuilt profiles, not loaded ones.
	/// </summary>
	public int MagnifiCENTS;
	/// <summary>
	/// Receives the weapon catalogue and is stored on GameManager.AA during CreateData. It must be
	/// assigned before a rebuild runs, or writing player.Weapons throws a NullReferenceException.
	/// </summary>
	public Player player;
	/// <summary>
	/// When true, every Awake rebuilds the profile and skips both the build-version check and the
	/// load.
	/// </summary>
	public bool DeleteData;
	/// <summary>
	/// Number of achievement flags created, keyed 0 to achievements-1. Zero or a negative value
	/// adds none.
	/// </summary>
	public int achievements;

	/// <summary>
	/// Version stamp written to PlayerPrefs under "BuildVersion". Changing this value makes the
	/// next Awake see a mismatch, discard the stored "AA" data and rebuild. The exact float
	/// comparison in Awake matches because the stored value was written from this same field.
	/// </summary>
	private float buildVersion = 0.007f; 

    /// <summary>
    /// Filled only by the weapon setup methods, in call order. CreateData calls them in ID order 0
    /// to 12, so each weapon's index in this list equals its ID. On the plain load path the list
    /// stays empty.
    /// </summary>
    private List<Weapon> weapons = new List<Weapon>();

	/// <summary>
	/// Unity calls Awake once when this component loads. For objects present at scene load, that
	/// happens before any Start method runs, so the profile is settled before other scripts begin.
	/// </summary>
	void Awake () {

        // Sign-in is requested only when the player is not already signed in. None of the save
        // logic below reads its result.
        if (!PlayGameServices.isSignedIn())
            PlayGameServices.authenticate();
		
		if (DeleteData)
			CreateData ();
		else {
			// PlayerPrefs.GetFloat returns 0 when the key is missing. A fresh install therefore
			// never equals 0.007 and falls through to the rebuild branch.
			var currentBuildVersion = PlayerPrefs.GetFloat ("BuildVersion");
			if (currentBuildVersion == buildVersion) {
				// DataManager.Load fills GameManager.AA from storage before the FirstPlay check
				// below reads it.
				DataManager.Load ();
				// CreateData sets FirstPlay to false before saving, so a loaded profile still
				// marked true is treated as unbuilt and rebuilt.
				if (GameManager.AA.FirstPlay == true)
					CreateData ();
			} else {
				// On a version mismatch the old "AA" string is blanked before rebuilding.
				// CreateData blanks it again and writes the new version stamp.
				PlayerPrefs.SetString ("AA", string.Empty);
				CreateData ();
			}
		}

	}

	/// <summary>
	/// Rebuilds the whole profile, and the order matters. Levels must exist before the enemy setups
	/// index them. Achievements and ObjectivesXWeapon are emptied before refilling, so no key from
	/// a loaded profile collides with a new one. DataManager.Save runs last so the stored copy
	/// includes every field set here.
	/// </summary>
	private void CreateData()
	{
		PlayerPrefs.SetString ("AA", string.Empty);
		// Stamping the version here makes the next launch take the load path in Awake, unless
		// DeleteData is set.
		PlayerPrefs.SetFloat ("BuildVersion", buildVersion);
		List<Level> levels = new List<Level>();
		// Thirteen levels, indexes 0 to 12, matching the level ranges every enemy setup loops
		// over.
		for (int i = 0; i < 13; i++) {
			levels.Add(new Level());
		}
		// Replaces any loaded level list. Every enemy setup below adds to these fresh Level
		// objects, so no level starts with an enemy key already present.
		GameManager.AA.Levels = levels;

		// Emptied first because SetupArchievements and SetupObjectivesXWeapon add keys starting
		// from scratch.
		GameManager.AA.Achievements.Clear ();
		GameManager.AA.ObjectivesXWeapon.Clear ();

		// Weapon setups run in ID order, from 0 (Pistol) to 12 (AgentA), so the list index matches
		// weapon.ID. Reordering these calls breaks that match.
		SetupPistol ();
		SetupThrowingKnife();
		SetupAssaultRifle();
		SetupRPG();
		SetupGarrote();
		SetupStunGrenade ();
		SetupBaconBomb();
		SetupHackGrenade();
		SetupProximityMine();
		SetupThugMask();
		SetupBodyArmor ();
		SetupHealthKit();
		SetupAgentA();

		// Each enemy setup adds one stat dictionary per level, under its own enemy-type key, to
		// Levels[0] through Levels[12]. This needs the thirteen levels assigned above.
		SetupGenericThug();
		SetupHeavyThug1();
		SetupHeavyThug2();
		SetupDog1();
		SetupDog2();
		SetupTurret();
		SetupElectricFloor();
		SetupDrone1();
		SetupDrone2();
		SetupAssassinationTarget();

		// Achievements and objectives are filled after the catalogue. Neither depends on the
		// weapons list.
		SetupArchievements ();
		SetupObjectivesXWeapon ();
		// The catalogue is stored only after all thirteen weapon setups have appended to it.
		GameManager.AA.Weapons = weapons;
		GameManager.AA.MagnifiCENTS = MagnifiCENTS;
		// LastLevel receives the literal text "NULL", not a null reference, so a comparison with
		// null does not match it.
		GameManager.AA.LastLevel = "NULL";
		// Marks the profile as built. Awake checks this flag after a later load.
		GameManager.AA.FirstPlay = false;
		GameManager.AA.Player = player;
		// The agent carries the whole catalogue: combat indexes Player.Weapons by weapon ID.
		player.Weapons = weapons;

		// A new profile starts with sound, music and dialog on, and with the first-store and
		// first-equip flags set.
		GameManager.AA.AudioOnOff = true;
		GameManager.AA.MusicOnOff = true;
		GameManager.AA.DialogOnOff = true;
		GameManager.AA.FirstPlayStore = true;
		GameManager.AA.SecondPlayStore = true;
		GameManager.AA.FirstEquip = true;

        // A fourteenth Level is appended after the enemy setups ran, so it holds none of their
        // EnemyValues entries.
        GameManager.AA.Levels.Add(new Level());
        // Saving last persists everything set above. The build version was already written to
        // PlayerPrefs at the start of this method.
        DataManager.Save ();
	}

	/// <summary>
	/// Adds one false flag per achievement. For example, achievements = 5 gives keys 0, 1, 2, 3 and
	/// 4.
	/// </summary>
	void SetupArchievements()
	{
		for (int i = 0; i < achievements; i++) {
			GameManager.AA.Achievements.Add (i, false);
		}
	}



	/// <summary>
	/// Adds keys 1 to 12 with empty text, twelve entries in all. Key 0 receives no slot.
	/// </summary>
	void SetupObjectivesXWeapon()
	{
		for (int i = 1; i < 13; i++) {
			GameManager.AA.ObjectivesXWeapon.Add (i, string.Empty);
		}

	}

	/// <summary>
	/// Builds weapon ID 0. It is the only weapon with price 0 and the only one whose WeaponState is
	/// set to Purchased. Every weapon setup follows this shape: NextUpgradeId starts each
	/// upgradable skill's counter at 0, WeaponSkils holds the base values, Upgrades lists the
	/// amount of each step, and UpgradesPrices lists the cost of the step at the same index. In
	/// every setup each amount list has exactly as many entries as its price list.
	/// </summary>
	void SetupPistol()
	{
		// Skill keys are plain strings repeated in each setup. A different spelling in one setup
		// would create a separate key that nothing else shares.
		var upgradeRange = "RangoAtaque";
		var upgradeDamage = "DanoAtaque";
		var upgradeCapacity = "Capacidad";

		Weapon weapon = new Weapon();
		weapon.Price = 0;
		weapon.Description = string.Empty;
		weapon.Purchased = true;
		weapon.Unlocked = true;
		weapon.WeaponName = "Pistol";

		weapon.NextUpgradeId.Add(upgradeRange, 0);
		weapon.NextUpgradeId.Add(upgradeDamage, 0);
		weapon.NextUpgradeId.Add(upgradeCapacity, 0);

		
		SerializableDictionary<string, int> skills = new SerializableDictionary<string, int>();

		// Base values: range 5, damage 2, capacity 8.
		skills.Add(upgradeRange, 5);
		skills.Add(upgradeDamage, 2);
		skills.Add(upgradeCapacity, 8);

		weapon.WeaponSkils = skills;
		

		SerializableDictionary<string, List<int>> upgrades = new SerializableDictionary<string, List<int>>();
		// Range has five steps of 1, adding 5 in all to the base of 5.
		List<int> upRangeList = new List<int>();
		upRangeList.Add(1);
		upRangeList.Add(1);
		upRangeList.Add(1);
		upRangeList.Add(1);
		upRangeList.Add(1);
		List<int> upDamageList = new List<int>();
		upDamageList.Add(1);
		upDamageList.Add(1);
		upDamageList.Add(1);
		// Capacity steps 2, 2 and 3 add 7 to the base of 8.
		List<int> upCapacityList = new List<int>();
		upCapacityList.Add(2);
		upCapacityList.Add(2);
		upCapacityList.Add(3);
		upgrades.Add (upgradeRange, upRangeList);
		upgrades.Add (upgradeDamage, upDamageList);
		upgrades.Add (upgradeCapacity, upCapacityList);
		weapon.Upgrades = upgrades;
		
		

		SerializableDictionary<string, List<int>> upgradesPrase = new SerializableDictionary<string, List<int>> ();
		List<int> upRangeListPrase = new List<int>();
		
		// The five range prices sum to 43,500 (1000 + 2500 + 5000 + 10000 + 25000).
		upRangeListPrase.Add(1000);
		upRangeListPrase.Add(2500);
		upRangeListPrase.Add(5000);
		upRangeListPrase.Add(10000);
		upRangeListPrase.Add(25000);

		List<int> upDamageListPrase = new List<int>();
		
		// Damage has three steps of 1, priced 1000, 2500 and 5000, for 8,500 in all.
		upDamageListPrase.Add(1000);
		upDamageListPrase.Add(2500);
		upDamageListPrase.Add(5000);
		
		List<int> upCapacityListPrase = new List<int>();
		
		// Capacity prices 3000 + 5000 + 7500 total 15,500 for the three steps above.
		upCapacityListPrase.Add(3000);
		upCapacityListPrase.Add(5000);
		upCapacityListPrase.Add(7500);

		upgradesPrase.Add (upgradeRange, upRangeListPrase);
		upgradesPrase.Add (upgradeDamage, upDamageListPrase);
		upgradesPrase.Add (upgradeCapacity, upCapacityListPrase);
		weapon.UpgradesPrices = upgradesPrase;
		weapon.WeaponState = WeaponState.Purchased;
		weapon.WeaponType = WeaponType.Proyectil;
		weapon.ID = 0;
		weapons.Add (weapon);
	}

    /// <summary>
    /// Builds weapon ID 1, locked, at price 3000. Range and damage each offer a single step: range
    /// +2 for 2500, damage +5 for 5000. Capacity offers three steps of 1.
    /// </summary>
    void SetupThrowingKnife()
    {
        var upgradeRange = "RangoAtaque";
        var upgradeDamage = "DanoAtaque";
        var upgradeCapacity = "Capacidad";

        Weapon weapon = new Weapon();
		weapon.ID = 1;
        weapon.Price = 3000;
        weapon.Description = string.Empty;
        weapon.Purchased = false;
        weapon.Unlocked = false;
        weapon.WeaponName = "ThrowingKnife";

        weapon.NextUpgradeId.Add(upgradeRange, 0);
        weapon.NextUpgradeId.Add(upgradeDamage, 0);
        weapon.NextUpgradeId.Add(upgradeCapacity, 0);

        SerializableDictionary<string, int> skills = new SerializableDictionary<string, int>();

        skills.Add(upgradeRange, 3);
        skills.Add(upgradeDamage, 5);
        skills.Add(upgradeCapacity, 2);

        weapon.WeaponSkils = skills;

        SerializableDictionary<string, List<int>> upgrades = new SerializableDictionary<string, List<int>>();
        List<int> upRangeList = new List<int>();
        upRangeList.Add(2);
        List<int> upDamageList = new List<int>();
        upDamageList.Add(5);
        List<int> upCapacityList = new List<int>();
        upCapacityList.Add(1);
        upCapacityList.Add(1);
        upCapacityList.Add(1);
        upgrades.Add(upgradeRange, upRangeList);
        upgrades.Add(upgradeDamage, upDamageList);
        upgrades.Add(upgradeCapacity, upCapacityList);
        weapon.Upgrades = upgrades;



        SerializableDictionary<string, List<int>> upgradesPrase = new SerializableDictionary<string, List<int>>();
        List<int> upRangeListPrase = new List<int>();

        upRangeListPrase.Add(2500);

        List<int> upDamageListPrase = new List<int>();

        upDamageListPrase.Add(5000);

        List<int> upCapacityListPrase = new List<int>();

        // Capacity step prices 5000, 7500 and 15000 total 27,500.
        upCapacityListPrase.Add(5000);
        upCapacityListPrase.Add(7500);
        upCapacityListPrase.Add(15000);

        upgradesPrase.Add(upgradeRange, upRangeListPrase);
        upgradesPrase.Add(upgradeDamage, upDamageListPrase);
        upgradesPrase.Add(upgradeCapacity, upCapacityListPrase);
        weapon.UpgradesPrices = upgradesPrase;
        weapon.WeaponState = WeaponState.Locked;
		weapon.WeaponType = WeaponType.Proyectil;
        weapons.Add(weapon);
    }

    /// <summary>
    /// Builds weapon ID 2, locked, at price 3500. It has three range steps and five damage and five
    /// capacity steps, all of size 1.
    /// </summary>
    void SetupAssaultRifle()
    {
        var upgradeRange = "RangoAtaque";
        var upgradeDamage = "DanoAtaque";
        var upgradeCapacity = "Capacidad";

        Weapon weapon = new Weapon();
		weapon.ID = 2;
        weapon.Price = 3500;
        weapon.Description = string.Empty;
        weapon.Purchased = false;
        weapon.Unlocked = false;
        weapon.WeaponName = "AssaultRifle";

        weapon.NextUpgradeId.Add(upgradeRange, 0);
        weapon.NextUpgradeId.Add(upgradeDamage, 0);
        weapon.NextUpgradeId.Add(upgradeCapacity, 0);

        SerializableDictionary<string, int> skills = new SerializableDictionary<string, int>();

        skills.Add(upgradeRange, 7);
        skills.Add(upgradeDamage, 5);
        skills.Add(upgradeCapacity, 5);

        weapon.WeaponSkils = skills;

        SerializableDictionary<string, List<int>> upgrades = new SerializableDictionary<string, List<int>>();
        List<int> upRangeList = new List<int>();
        upRangeList.Add(1);
        upRangeList.Add(1);
        upRangeList.Add(1);
        List<int> upDamageList = new List<int>();
        upDamageList.Add(1);
        upDamageList.Add(1);
        upDamageList.Add(1);
        upDamageList.Add(1);
        upDamageList.Add(1);
        List<int> upCapacityList = new List<int>();
        upCapacityList.Add(1);
        upCapacityList.Add(1);
        upCapacityList.Add(1);
        upCapacityList.Add(1);
        upCapacityList.Add(1);
        upgrades.Add(upgradeRange, upRangeList);
        upgrades.Add(upgradeDamage, upDamageList);
        upgrades.Add(upgradeCapacity, upCapacityList);
        weapon.Upgrades = upgrades;



        SerializableDictionary<string, List<int>> upgradesPrase = new SerializableDictionary<string, List<int>>();
        List<int> upRangeListPrase = new List<int>();

        upRangeListPrase.Add(2500);
        upRangeListPrase.Add(5000);
        upRangeListPrase.Add(7500);

        List<int> upDamageListPrase = new List<int>();

        // The damage prices total 26,000 (1000 + 2500 + 5000 + 7500 + 10000).
        upDamageListPrase.Add(1000);
        upDamageListPrase.Add(2500);
        upDamageListPrase.Add(5000);
        upDamageListPrase.Add(7500);
        upDamageListPrase.Add(10000);

        List<int> upCapacityListPrase = new List<int>();

        // The capacity prices total 27,000 (1500 + 3000 + 5000 + 7500 + 10000).
        upCapacityListPrase.Add(1500);
        upCapacityListPrase.Add(3000);
        upCapacityListPrase.Add(5000);
        upCapacityListPrase.Add(7500);
        upCapacityListPrase.Add(10000);

        upgradesPrase.Add(upgradeRange, upRangeListPrase);
        upgradesPrase.Add(upgradeDamage, upDamageListPrase);
        upgradesPrase.Add(upgradeCapacity, upCapacityListPrase);
        weapon.UpgradesPrices = upgradesPrase;
        weapon.WeaponState = WeaponState.Locked;
		weapon.WeaponType = WeaponType.Proyectil;
        weapons.Add(weapon);
    }

    /// <summary>
    /// Builds weapon ID 3, locked, at price 7500. Damage keeps a NextUpgradeId counter but gets
    /// empty step and price lists, so no damage step is offered above the base of 10.
    /// </summary>
    void SetupRPG()
    {
        var upgradeRange = "RangoAtaque";
        var upgradeDamage = "DanoAtaque";
        var upgradeCapacity = "Capacidad";

        Weapon weapon = new Weapon();
		weapon.ID = 3;
        weapon.Price = 7500;
        weapon.Description = string.Empty;
        weapon.Purchased = false;
        weapon.Unlocked = false;
        weapon.WeaponName = "RPG";

        weapon.NextUpgradeId.Add(upgradeRange, 0);
        weapon.NextUpgradeId.Add(upgradeDamage, 0);
        weapon.NextUpgradeId.Add(upgradeCapacity, 0);

        SerializableDictionary<string, int> skills = new SerializableDictionary<string, int>();

        skills.Add(upgradeRange, 10);
        skills.Add(upgradeDamage, 10);
        skills.Add(upgradeCapacity, 2);

        weapon.WeaponSkils = skills;

        SerializableDictionary<string, List<int>> upgrades = new SerializableDictionary<string, List<int>>();
        List<int> upRangeList = new List<int>();
        // Range steps 2, 2 and 1 add 5 to the base of 10, and cost 2500 + 5000 + 7500 = 15,000.
        upRangeList.Add(2);
        upRangeList.Add(2);
        upRangeList.Add(1);
        List<int> upDamageList = new List<int>();
        List<int> upCapacityList = new List<int>();
        upCapacityList.Add(1);
        upCapacityList.Add(1);
        upCapacityList.Add(1);
        upCapacityList.Add(1);
        upgrades.Add(upgradeRange, upRangeList);
        upgrades.Add(upgradeDamage, upDamageList);
        upgrades.Add(upgradeCapacity, upCapacityList);
        weapon.Upgrades = upgrades;



        SerializableDictionary<string, List<int>> upgradesPrase = new SerializableDictionary<string, List<int>>();
        List<int> upRangeListPrase = new List<int>();

        upRangeListPrase.Add(2500);
        upRangeListPrase.Add(5000);
        upRangeListPrase.Add(7500);

        List<int> upDamageListPrase = new List<int>();

        List<int> upCapacityListPrase = new List<int>();

        // Four capacity steps of 1 cost 37,500 in all (5000 + 7500 + 10000 + 15000).
        upCapacityListPrase.Add(5000);
        upCapacityListPrase.Add(7500);
        upCapacityListPrase.Add(10000);
        upCapacityListPrase.Add(15000);

        upgradesPrase.Add(upgradeRange, upRangeListPrase);
        upgradesPrase.Add(upgradeDamage, upDamageListPrase);
        upgradesPrase.Add(upgradeCapacity, upCapacityListPrase);
        weapon.UpgradesPrices = upgradesPrase;
        weapon.WeaponState = WeaponState.Locked;
		weapon.WeaponType = WeaponType.Proyectil;
        weapons.Add(weapon);
    }

	/// <summary>
	/// Builds weapon ID 4, locked, at price 10. All three step lists and price lists are empty, so
	/// its skills stay at range 1, damage 15 and capacity 0.
	/// </summary>
	void SetupGarrote()
	{
		var upgradeRange = "RangoAtaque";
		var upgradeDamage = "DanoAtaque";
		var upgradeCapacity = "Capacidad";
		
		Weapon weapon = new Weapon();
		weapon.ID = 4;
		weapon.Price = 10;
		weapon.Description = string.Empty;
		weapon.Purchased = false;
		weapon.Unlocked = false;
		weapon.WeaponName = "Garrote";
		
		weapon.NextUpgradeId.Add(upgradeRange, 0);
		weapon.NextUpgradeId.Add(upgradeDamage, 0);
		weapon.NextUpgradeId.Add(upgradeCapacity, 0);
		
		SerializableDictionary<string, int> skills = new SerializableDictionary<string, int>();
		
		skills.Add(upgradeRange, 1);
		skills.Add(upgradeDamage, 15);
		skills.Add(upgradeCapacity, 0);
		
		weapon.WeaponSkils = skills;
		
		SerializableDictionary<string, List<int>> upgrades = new SerializableDictionary<string, List<int>>();
		List<int> upRangeList = new List<int>();
		List<int> upDamageList = new List<int>();
		List<int> upCapacityList = new List<int>();
		upgrades.Add(upgradeRange, upRangeList);
		upgrades.Add(upgradeDamage, upDamageList);
		upgrades.Add(upgradeCapacity, upCapacityList);
		weapon.Upgrades = upgrades;
		
		
		SerializableDictionary<string, List<int>> upgradesPrase = new SerializableDictionary<string, List<int>>();
		List<int> upRangeListPrase = new List<int>();
		List<int> upDamageListPrase = new List<int>();
		List<int> upCapacityListPrase = new List<int>();
		
		upgradesPrase.Add(upgradeRange, upRangeListPrase);
		upgradesPrase.Add(upgradeDamage, upDamageListPrase);
		upgradesPrase.Add(upgradeCapacity, upCapacityListPrase);
		weapon.UpgradesPrices = upgradesPrase;
		weapon.WeaponState = WeaponState.Locked;
		weapon.WeaponType = WeaponType.Proyectil;
		weapons.Add(weapon);
	}

    /// <summary>
    /// Builds weapon ID 5, of type Granada, with four skill keys. Range is a skill and has empty
    /// step and price lists, but it has no NextUpgradeId counter. Only duration ("Funcion"), damage
    /// and capacity carry counters.
    /// </summary>
    void SetupStunGrenade()
    {
        var upgradeRange = "RangoAtaque";
        var upgradeDuration = "Funcion";
        var upgradeCapacity = "Capacidad";
        var upgradeDamage = "DanoAtaque";

        Weapon weapon = new Weapon();
		weapon.ID = 5;
        weapon.Price = 3000;
        weapon.Description = string.Empty;
        weapon.Purchased = false;
        weapon.Unlocked = false;
        weapon.WeaponName = "StunGrenade";

        weapon.NextUpgradeId.Add(upgradeDuration, 0);
        weapon.NextUpgradeId.Add(upgradeDamage, 0);
        weapon.NextUpgradeId.Add(upgradeCapacity, 0);

        SerializableDictionary<string, int> skills = new SerializableDictionary<string, int>();
        skills.Add(upgradeDamage, 5);
        skills.Add(upgradeRange, 5);
        skills.Add(upgradeDuration, 3);
        skills.Add(upgradeCapacity, 1);

        weapon.WeaponSkils = skills;

        SerializableDictionary<string, List<int>> upgrades = new SerializableDictionary<string, List<int>>();
        List<int> upRangeList = new List<int>();
        List<int> upDamageList = new List<int>();
        // Damage steps 2 and 3 add 5 to the base of 5, for 5000 and 10000.
        upDamageList.Add(2);
        upDamageList.Add(3);
        List<int> upDurationList = new List<int>();
        // Three duration steps of 2 add 6 to the base of 3, costing 1000 + 2500 + 5000 = 8,500.
        upDurationList.Add(2);
        upDurationList.Add(2);
        upDurationList.Add(2);
        List<int> upCapacityList = new List<int>();
        upCapacityList.Add(1);
        upCapacityList.Add(1);
        upCapacityList.Add(1);
        upCapacityList.Add(1);
        upgrades.Add(upgradeDamage, upDamageList);
        upgrades.Add(upgradeDuration, upDurationList);
        upgrades.Add(upgradeCapacity, upCapacityList);
        upgrades.Add(upgradeRange, upRangeList);
        weapon.Upgrades = upgrades;



        SerializableDictionary<string, List<int>> upgradesPrase = new SerializableDictionary<string, List<int>>();
        List<int> upRangeListPrase = new List<int>();

        List<int> upDurationListPrase = new List<int>();

        upDurationListPrase.Add(1000);
        upDurationListPrase.Add(2500);
        upDurationListPrase.Add(5000);

        List<int> upCapacityListPrase = new List<int>();

        // Four capacity steps cost 25,500 in all (3000 + 5000 + 7500 + 10000).
        upCapacityListPrase.Add(3000);
        upCapacityListPrase.Add(5000);
        upCapacityListPrase.Add(7500);
        upCapacityListPrase.Add(10000);

        List<int> upDamageListPrase = new List<int>();
        upDamageListPrase.Add(5000);
        upDamageListPrase.Add(10000);

        upgradesPrase.Add(upgradeRange, upRangeListPrase);
        upgradesPrase.Add(upgradeDamage, upDamageListPrase);
        upgradesPrase.Add(upgradeCapacity, upCapacityListPrase);
        upgradesPrase.Add(upgradeDuration, upDurationListPrase);
        weapon.UpgradesPrices = upgradesPrase;
        weapon.WeaponState = WeaponState.Locked;
		weapon.WeaponType = WeaponType.Granada;
        weapons.Add(weapon);
    }

    /// <summary>
    /// Builds weapon ID 6, of type Granada. Range has a counter and a base of 5, but its step lists
    /// are empty, so only duration and capacity can grow.
    /// </summary>
    void SetupBaconBomb()
    {
        var upgradeRange = "RangoAtaque";
        var upgradeDuration = "Funcion";
        var upgradeCapacity = "Capacidad";

        Weapon weapon = new Weapon();
		weapon.ID = 6;
        weapon.Price = 3000;
        weapon.Description = string.Empty;
        weapon.Purchased = false;
        weapon.Unlocked = false;
        weapon.WeaponName = "BaconBomb";

        weapon.NextUpgradeId.Add(upgradeRange, 0);
        weapon.NextUpgradeId.Add(upgradeDuration, 0);
        weapon.NextUpgradeId.Add(upgradeCapacity, 0);

        SerializableDictionary<string, int> skills = new SerializableDictionary<string, int>();
        skills.Add(upgradeRange, 5);
        skills.Add(upgradeDuration, 3);
        skills.Add(upgradeCapacity, 1);

        weapon.WeaponSkils = skills;

        SerializableDictionary<string, List<int>> upgrades = new SerializableDictionary<string, List<int>>();
        List<int> upRangeList = new List<int>();
        List<int> upDurationList = new List<int>();
        // Five duration steps of 1 take the base of 3 to 8, for 26,000 in total (1000 + 2500 +
        // 5000 + 7500 + 10000).
        upDurationList.Add(1);
        upDurationList.Add(1);
        upDurationList.Add(1);
        upDurationList.Add(1);
        upDurationList.Add(1);
        List<int> upCapacityList = new List<int>();
        upCapacityList.Add(1);
        upCapacityList.Add(1);
        upCapacityList.Add(1);
        upCapacityList.Add(1);
        upgrades.Add(upgradeRange, upRangeList);
        upgrades.Add(upgradeDuration, upDurationList);
        upgrades.Add(upgradeCapacity, upCapacityList);
        weapon.Upgrades = upgrades;



        SerializableDictionary<string, List<int>> upgradesPrase = new SerializableDictionary<string, List<int>>();
        List<int> upRangeListPrase = new List<int>();

        List<int> upDurationListPrase = new List<int>();

        upDurationListPrase.Add(1000);
        upDurationListPrase.Add(2500);
        upDurationListPrase.Add(5000);
        upDurationListPrase.Add(7500);
        upDurationListPrase.Add(10000);

        List<int> upCapacityListPrase = new List<int>();
        // Four capacity steps of 1 cost 17,000 (1500 + 3000 + 5000 + 7500).
        upCapacityListPrase.Add(1500);
        upCapacityListPrase.Add(3000);
        upCapacityListPrase.Add(5000);
        upCapacityListPrase.Add(7500);

        upgradesPrase.Add(upgradeRange, upRangeListPrase);
        upgradesPrase.Add(upgradeDuration, upDurationListPrase);
        upgradesPrase.Add(upgradeCapacity, upCapacityListPrase);
        weapon.UpgradesPrices = upgradesPrase;
        weapon.WeaponState = WeaponState.Locked;
		weapon.WeaponType = WeaponType.Granada;
        weapons.Add(weapon);
    }

    /// <summary>
    /// Builds weapon ID 7, of type Granada, with the same prices and capacity steps as ID 6. Each
    /// duration step here is 3 instead of 1, so the five steps take the base of 3 to 18.
    /// </summary>
    void SetupHackGrenade()
    {
        var upgradeRange = "RangoAtaque";
        var upgradeDuration = "Funcion";
        var upgradeCapacity = "Capacidad";

        Weapon weapon = new Weapon();
		weapon.ID = 7;
        weapon.Price = 3000;
        weapon.Description = string.Empty;
        weapon.Purchased = false;
        weapon.Unlocked = false;
        weapon.WeaponName = "HackGrenade";

        weapon.NextUpgradeId.Add(upgradeRange, 0);
        weapon.NextUpgradeId.Add(upgradeDuration, 0);
        weapon.NextUpgradeId.Add(upgradeCapacity, 0);

        SerializableDictionary<string, int> skills = new SerializableDictionary<string, int>();
        skills.Add(upgradeRange, 5);
        skills.Add(upgradeDuration, 3);
        skills.Add(upgradeCapacity, 1);

        weapon.WeaponSkils = skills;

        SerializableDictionary<string, List<int>> upgrades = new SerializableDictionary<string, List<int>>();
        List<int> upRangeList = new List<int>();
        List<int> upDurationList = new List<int>();
        upDurationList.Add(3);
        upDurationList.Add(3);
        upDurationList.Add(3);
        upDurationList.Add(3);
        upDurationList.Add(3);
        List<int> upCapacityList = new List<int>();
        upCapacityList.Add(1);
        upCapacityList.Add(1);
        upCapacityList.Add(1);
        upCapacityList.Add(1);
        upgrades.Add(upgradeRange, upRangeList);
        upgrades.Add(upgradeDuration, upDurationList);
        upgrades.Add(upgradeCapacity, upCapacityList);
        weapon.Upgrades = upgrades;



        SerializableDictionary<string, List<int>> upgradesPrase = new SerializableDictionary<string, List<int>>();
        List<int> upRangeListPrase = new List<int>();

        List<int> upDurationListPrase = new List<int>();

        upDurationListPrase.Add(1000);
        upDurationListPrase.Add(2500);
        upDurationListPrase.Add(5000);
        upDurationListPrase.Add(7500);
        upDurationListPrase.Add(10000);

        List<int> upCapacityListPrase = new List<int>();
        upCapacityListPrase.Add(1500);
        upCapacityListPrase.Add(3000);
        upCapacityListPrase.Add(5000);
        upCapacityListPrase.Add(7500);

        upgradesPrase.Add(upgradeRange, upRangeListPrase);
        upgradesPrase.Add(upgradeDuration, upDurationListPrase);
        upgradesPrase.Add(upgradeCapacity, upCapacityListPrase);
        weapon.UpgradesPrices = upgradesPrase;
        weapon.WeaponState = WeaponState.Locked;
		weapon.WeaponType = WeaponType.Granada;
        weapons.Add(weapon);
    }

    /// <summary>
    /// Builds weapon ID 8, of type Granada. Range (base 0) and damage (base 15) have counters but
    /// empty step lists. Only capacity offers steps.
    /// </summary>
    void SetupProximityMine()
    {
        var upgradeRange = "RangoAtaque";
        var upgradeDamage = "DanoAtaque";
        var upgradeCapacity = "Capacidad";

        Weapon weapon = new Weapon();
		weapon.ID = 8;
        weapon.Price = 3000;
        weapon.Description = string.Empty;
        weapon.Purchased = false;
        weapon.Unlocked = false;
        weapon.WeaponName = "ProximityMine";

        weapon.NextUpgradeId.Add(upgradeRange, 0);
        weapon.NextUpgradeId.Add(upgradeDamage, 0);
        weapon.NextUpgradeId.Add(upgradeCapacity, 0);

        SerializableDictionary<string, int> skills = new SerializableDictionary<string, int>();
        skills.Add(upgradeRange, 0);
        skills.Add(upgradeDamage, 15);
        skills.Add(upgradeCapacity, 1);

        weapon.WeaponSkils = skills;

        SerializableDictionary<string, List<int>> upgrades = new SerializableDictionary<string, List<int>>();
        List<int> upRangeList = new List<int>();
        List<int> upDamageList = new List<int>();
        List<int> upCapacityList = new List<int>();
        // Four capacity steps of 1 take the base of 1 to 5, for 25,500 (3000 + 5000 + 7500 +
        // 10000).
        upCapacityList.Add(1);
        upCapacityList.Add(1);
        upCapacityList.Add(1);
        upCapacityList.Add(1);
        upgrades.Add(upgradeRange, upRangeList);
        upgrades.Add(upgradeDamage, upDamageList);
        upgrades.Add(upgradeCapacity, upCapacityList);
        weapon.Upgrades = upgrades;



        SerializableDictionary<string, List<int>> upgradesPrase = new SerializableDictionary<string, List<int>>();
        List<int> upRangeListPrase = new List<int>();
        List<int> upDamageListPrase = new List<int>();
        List<int> upCapacityListPrase = new List<int>();

        upCapacityListPrase.Add(3000);
        upCapacityListPrase.Add(5000);
        upCapacityListPrase.Add(7500);
        upCapacityListPrase.Add(10000);

        upgradesPrase.Add(upgradeRange, upRangeListPrase);
        upgradesPrase.Add(upgradeDamage, upDamageListPrase);
        upgradesPrase.Add(upgradeCapacity, upCapacityListPrase);
        weapon.UpgradesPrices = upgradesPrase;
        weapon.WeaponState = WeaponState.Locked;
		weapon.WeaponType = WeaponType.Granada;
        weapons.Add(weapon);
    }

    /// <summary>
    /// Builds weapon ID 9, of type Apoyo. It uses only the capacity and "Funcion" keys, each with a
    /// counter and two steps.
    /// </summary>
    void SetupThugMask()
    {
        var upgradeCapacity = "Capacidad";
        var upgradeDuration = "Funcion";
        

        Weapon weapon = new Weapon();
		weapon.ID = 9;
        weapon.Price = 5000;
        weapon.Description = string.Empty;
        weapon.Purchased = false;
        weapon.Unlocked = false;
        weapon.WeaponName = "ThugMask";
        
        weapon.NextUpgradeId.Add(upgradeCapacity, 0);
        weapon.NextUpgradeId.Add(upgradeDuration, 0);
       
        SerializableDictionary<string, int> skills = new SerializableDictionary<string, int>();
       
        skills.Add(upgradeCapacity, 1);
        skills.Add(upgradeDuration, 5);
       
        weapon.WeaponSkils = skills;
        

        SerializableDictionary<string, List<int>> upgrades = new SerializableDictionary<string, List<int>>();
        List<int> upDurationList = new List<int>();
        // Duration steps 3 and 3 take the base of 5 to 11, costing 2500 and 5000.
        upDurationList.Add(3);
        upDurationList.Add(3);
        
        upgrades.Add(upgradeDuration, upDurationList);

        List<int> upCapacityList = new List<int>();
        // Capacity steps 1 and 1 take the base of 1 to 3, costing 3000 and 5000.
        upCapacityList.Add(1);
        upCapacityList.Add(1);
        upgrades.Add(upgradeCapacity, upCapacityList);
        weapon.Upgrades = upgrades;
        
        

        SerializableDictionary<string, List<int>> upgradesPrase = new SerializableDictionary<string, List<int>>();
        List<int> upCapacityListPrase = new List<int>();
       
        upCapacityListPrase.Add(3000);
        upCapacityListPrase.Add(5000);

        List<int> upDurationListPrase = new List<int>();

        upDurationListPrase.Add(2500);
        upDurationListPrase.Add(5000);
      

        upgradesPrase.Add(upgradeDuration, upDurationListPrase);
        upgradesPrase.Add(upgradeCapacity, upCapacityListPrase);
        weapon.UpgradesPrices = upgradesPrase;
        weapon.WeaponState = WeaponState.Locked;
		weapon.WeaponType = WeaponType.Apoyo;
        weapons.Add(weapon);
    }

    /// <summary>
    /// Builds weapon ID 10, of type Apoyo. Capacity appears only in WeaponSkils, with no counter,
    /// steps or prices. Looking up "Capacidad" in its NextUpgradeId, Upgrades or UpgradesPrices
    /// finds no entry.
    /// </summary>
    void SetupBodyArmor()
    {
        var upgradeCapacity = "Capacidad";
        var upgradeDuration = "Funcion";

        Weapon weapon = new Weapon();
		weapon.ID = 10;
        weapon.Price = 5000;
        weapon.Description = string.Empty;
        weapon.Purchased = false;
        weapon.Unlocked = false;
        weapon.WeaponName = "BodyArmor";
        
        weapon.NextUpgradeId.Add(upgradeDuration, 0);
        
        SerializableDictionary<string, int> skills = new SerializableDictionary<string, int>();
        
        skills.Add(upgradeCapacity, 1);
        skills.Add(upgradeDuration, 5);
        
        weapon.WeaponSkils = skills;

        SerializableDictionary<string, List<int>> upgrades = new SerializableDictionary<string, List<int>>();
        List<int> upDurationList = new List<int>();
        // Duration steps 2 and 2 take the base of 5 to 9, for 2500 and 5000.
        upDurationList.Add(2);
        upDurationList.Add(2);
        
        upgrades.Add(upgradeDuration, upDurationList);
        
        weapon.Upgrades = upgrades;
        
        
        SerializableDictionary<string, List<int>> upgradesPrase = new SerializableDictionary<string, List<int>>();

        List<int> upDurationListPrase = new List<int>();
        upDurationListPrase.Add(2500);
        upDurationListPrase.Add(5000);

        upgradesPrase.Add(upgradeDuration, upDurationListPrase);
        weapon.UpgradesPrices = upgradesPrase;
        weapon.WeaponState = WeaponState.Locked;
		weapon.WeaponType = WeaponType.Apoyo;
        weapons.Add(weapon);
    }

    /// <summary>
    /// Builds weapon ID 11, of type Apoyo. Purchased and Unlocked start true. As with ID 10,
    /// capacity exists only as a base skill, and only "Funcion" can be upgraded.
    /// </summary>
    void SetupHealthKit()
    {
        var upgradeCapacity = "Capacidad";
        var upgradeDuration = "Funcion";

        Weapon weapon = new Weapon();
		weapon.ID = 11;
        weapon.Price = 5000;
        weapon.Description = string.Empty;
        weapon.Purchased = true;
        weapon.Unlocked = true;
        weapon.WeaponName = "HealthKit";
        
        weapon.NextUpgradeId.Add(upgradeDuration, 0);
        
        SerializableDictionary<string, int> skills = new SerializableDictionary<string, int>();
        
        skills.Add(upgradeCapacity, 1);
        skills.Add(upgradeDuration, 2);
        
        weapon.WeaponSkils = skills;
        

        SerializableDictionary<string, List<int>> upgrades = new SerializableDictionary<string, List<int>>();
        List<int> upDurationList = new List<int>();
        // Four duration steps of 2 take the base of 2 to 10, for 19,500 in total (1500 + 3000 +
        // 5000 + 10000).
        upDurationList.Add(2);
        upDurationList.Add(2);
        upDurationList.Add(2);
        upDurationList.Add(2);
        upgrades.Add(upgradeDuration, upDurationList);
        weapon.Upgrades = upgrades;
        
        
        SerializableDictionary<string, List<int>> upgradesPrase = new SerializableDictionary<string, List<int>>();

        List<int> upDurationListPrase = new List<int>();
        upDurationListPrase.Add(1500);
        upDurationListPrase.Add(3000);
        upDurationListPrase.Add(5000);
        upDurationListPrase.Add(10000);

        upgradesPrase.Add(upgradeDuration, upDurationListPrase);
        weapon.UpgradesPrices = upgradesPrase;
        weapon.WeaponState = WeaponState.Locked;
		weapon.WeaponType = WeaponType.Apoyo;
        weapons.Add(weapon);
    }

    /// <summary>
    /// Builds entry ID 12, of type Apoyo, in the weapon catalogue. Its single "HP" skill starts at
    /// 10.
    /// </summary>
    void SetupAgentA()
    {
        var upgradeHP = "HP";

        Weapon weapon = new Weapon();
		weapon.ID = 12;
        weapon.Price = 10000;
        weapon.Description = string.Empty;
        weapon.Purchased = true;
        weapon.Unlocked = true;
        weapon.WeaponName = "AgentA";
        
        weapon.NextUpgradeId.Add(upgradeHP, 0);
       

        SerializableDictionary<string, int> skills = new SerializableDictionary<string, int>();

        skills.Add(upgradeHP, 10);
        
        weapon.WeaponSkils = skills;

        SerializableDictionary<string, List<int>> upgrades = new SerializableDictionary<string, List<int>>();

        List<int> upHPList = new List<int>();
        // HP steps 2, 3 and 2 add 7, taking the base to 17, for 3000 + 5000 + 10000 = 18,000.
        upHPList.Add(2);
        upHPList.Add(3);
        upHPList.Add(2);
       
        upgrades.Add(upgradeHP, upHPList);

       
        weapon.Upgrades = upgrades;

        SerializableDictionary<string, List<int>> upgradesPrase = new SerializableDictionary<string, List<int>>();


        List<int> upHPListPrase = new List<int>();
        upHPListPrase.Add(3000);
        upHPListPrase.Add(5000);
        upHPListPrase.Add(10000);

        upgradesPrase.Add(upgradeHP, upHPListPrase);

        weapon.UpgradesPrices = upgradesPrase;
        weapon.WeaponState = WeaponState.Locked;
		weapon.WeaponType = WeaponType.Apoyo;
        weapons.Add(weapon);
    }

    /// <summary>
    /// Enemy stats for GenericThug come in three tiers: levels 0-4, 5-8 and 9-12. Only damage (1,
    /// 2, 3) and HP (3, 4, 5) change between tiers. Speed 2, attack range 5 and follow range 6 stay
    /// fixed.
    /// </summary>
    void SetupGenericThug()
    {
        var enemyType = "GenericThug";
        for (int i = 0; i <= 4; i++)
        {
            // A new dictionary per level means levels never share one instance, so editing one
            // level's values leaves the others unchanged.
            var values = new Dictionary<string, float>();

            values.Add("Speed", 2);
            values.Add("Attack1_Range", 5);
            values.Add("Attack1_Damage", 1);
            values.Add("Follow_Range", 6);
            values.Add("HP", 3);
            // EnemyState is stored as its int value, widened to float because the dictionary holds
            // floats. Every enemy here starts Dormant.
            values.Add("EnemyState", (int)EnemyState.Dormant);
            GameManager.AA.Levels[i].EnemyValues.Add(enemyType, values);
        }

        for (int i = 5; i <= 8; i++)
        {
            var values = new Dictionary<string, float>();

            values.Add("Speed", 2);
            values.Add("Attack1_Range", 5);
            values.Add("Attack1_Damage", 2);
            values.Add("Follow_Range", 6);
            values.Add("HP", 4);
            values.Add("EnemyState", (int)EnemyState.Dormant);
            GameManager.AA.Levels[i].EnemyValues.Add(enemyType, values);
        }

        for (int i = 9; i <= 12; i++)
        {
            var values = new Dictionary<string, float>();

            values.Add("Speed", 2);
            values.Add("Attack1_Range", 5);
            values.Add("Attack1_Damage", 3);
            values.Add("Follow_Range", 6);
            values.Add("HP", 5);
            values.Add("EnemyState", (int)EnemyState.Dormant);
            GameManager.AA.Levels[i].EnemyValues.Add(enemyType, values);
        }
        

    }

    /// <summary>
    /// HeavyThug1 tiers use the same level split as GenericThug. Damage goes 2, 3, 6 and HP 5, 7,
    /// 10, at speed 1 with attack and follow range 5.
    /// </summary>
    void SetupHeavyThug1()
    {
        var enemyType = "HeavyThug1";
        for (int i = 0; i <= 4; i++)
        {
            var values = new Dictionary<string, float>();

            values.Add("Speed", 1);
            values.Add("Attack1_Range", 5);
            values.Add("Attack1_Damage", 2);
            values.Add("Follow_Range", 5);
            values.Add("HP", 5);
            values.Add("EnemyState", (int)EnemyState.Dormant);
            GameManager.AA.Levels[i].EnemyValues.Add(enemyType, values);
        }

        for (int i = 5; i <= 8; i++)
        {
            var values = new Dictionary<string, float>();

            values.Add("Speed", 1);
            values.Add("Attack1_Range", 5);
            values.Add("Attack1_Damage", 3);
            values.Add("Follow_Range", 5);
            values.Add("HP", 7);
            values.Add("EnemyState", (int)EnemyState.Dormant);
            GameManager.AA.Levels[i].EnemyValues.Add(enemyType, values);
        }

        for (int i = 9; i <= 12; i++)
        {
            var values = new Dictionary<string, float>();

            values.Add("Speed", 1);
            values.Add("Attack1_Range", 5);
            values.Add("Attack1_Damage", 6);
            values.Add("Follow_Range", 5);
            values.Add("HP", 10);
            values.Add("EnemyState", (int)EnemyState.Dormant);
            GameManager.AA.Levels[i].EnemyValues.Add(enemyType, values);
        }
    }

    /// <summary>
    /// HeavyThug2 has two attacks: a close one at range 1 and a far one at range 7. Across the
    /// tiers, Attack1 damage goes 1, 3, 6, Attack2 damage goes 3, 6, 8, and HP goes 5, 7, 10.
    /// </summary>
    void SetupHeavyThug2()
    {
        var enemyType = "HeavyThug2";
        for (int i = 0; i <= 4; i++)
        {
            var values = new Dictionary<string, float>();

            values.Add("Speed", 1);
            values.Add("Attack1_Range", 1);
            values.Add("Attack2_Range", 7);
            values.Add("Attack1_Damage", 1);
            values.Add("Attack2_Damage", 3);
            values.Add("Follow_Range", 7);
            values.Add("HP", 5);
            values.Add("EnemyState", (int)EnemyState.Dormant);
            GameManager.AA.Levels[i].EnemyValues.Add(enemyType, values);
        }

        for (int i = 5; i <= 8; i++)
        {
            var values = new Dictionary<string, float>();

            values.Add("Speed", 1);
            values.Add("Attack1_Range", 1);
            values.Add("Attack2_Range", 7);
            values.Add("Attack1_Damage", 3);
            values.Add("Attack2_Damage", 6);
            values.Add("Follow_Range", 7);
            values.Add("HP", 7);
            values.Add("EnemyState", (int)EnemyState.Dormant);
            GameManager.AA.Levels[i].EnemyValues.Add(enemyType, values);
        }

        for (int i = 9; i <= 12; i++)
        {
            var values = new Dictionary<string, float>();

            values.Add("Speed", 1);
            values.Add("Attack1_Range", 1);
            values.Add("Attack2_Range", 7);
            values.Add("Attack1_Damage", 6);
            values.Add("Attack2_Damage", 8);
            values.Add("Follow_Range", 7);
            values.Add("HP", 10);
            values.Add("EnemyState", (int)EnemyState.Dormant);
            GameManager.AA.Levels[i].EnemyValues.Add(enemyType, values);
        }
    }

    /// <summary>
    /// Dog1 adds a "FollowSpeed" key of 5 beside Speed 3. Its two attacks reach 1 and 10. Attack1
    /// damage goes 1, 2, 3, Attack2 damage goes 2, 5, 8, and HP goes 2, 4, 7 across the three
    /// tiers.
    /// </summary>
    void SetupDog1()
    {
        var enemyType = "Dog1";

        for (int i = 0; i <= 4; i++)
        {
            var values = new Dictionary<string, float>();

            values.Add("Speed", 3);
            values.Add("FollowSpeed", 5);
            values.Add("Attack1_Range", 1);
            values.Add("Attack2_Range", 10);
            values.Add("Attack1_Damage", 1);
            values.Add("Attack2_Damage", 2);
            values.Add("Follow_Range", 10);
            values.Add("HP", 2);
            values.Add("EnemyState", (int)EnemyState.Dormant);
            GameManager.AA.Levels[i].EnemyValues.Add(enemyType, values);
        }

        for (int i = 5; i <= 8; i++)
        {
            var values = new Dictionary<string, float>();
            values.Add("Speed", 3);
            values.Add("FollowSpeed", 5);
            values.Add("Attack1_Range", 1);
            values.Add("Attack2_Range", 10);
            values.Add("Attack1_Damage", 2);
            values.Add("Attack2_Damage", 5);
            values.Add("Follow_Range", 10);
            values.Add("HP", 4);
            values.Add("EnemyState", (int)EnemyState.Dormant);
            GameManager.AA.Levels[i].EnemyValues.Add(enemyType, values);
        }

        for (int i = 9; i <= 12; i++)
        {
            var values = new Dictionary<string, float>();
            values.Add("Speed", 3);
            values.Add("FollowSpeed", 5);
            values.Add("Attack1_Range", 1);
            values.Add("Attack2_Range", 10);
            values.Add("Attack1_Damage", 3);
            values.Add("Attack2_Damage", 8);
            values.Add("Follow_Range", 10);
            values.Add("HP", 7);
            values.Add("EnemyState", (int)EnemyState.Dormant);
            GameManager.AA.Levels[i].EnemyValues.Add(enemyType, values);
        }
    }

    /// <summary>
    /// Dog2 uses Dog1's speeds and ranges with different numbers. Attack1 damage goes 3, 4, 5,
    /// Attack2 damage goes 2, 4, 5, and HP goes 1, 3, 5.
    /// </summary>
    void SetupDog2()
    {
        var enemyType = "Dog2";

        for (int i = 0; i <= 4; i++)
        {
            var values = new Dictionary<string, float>();

            values.Add("Speed", 3);
            values.Add("FollowSpeed", 5);
            values.Add("Attack1_Range", 1);
            values.Add("Attack2_Range", 10);
            values.Add("Attack1_Damage", 3);
            values.Add("Attack2_Damage", 2);
            values.Add("Follow_Range", 10);
            values.Add("HP", 1);
            values.Add("EnemyState", (int)EnemyState.Dormant);
            GameManager.AA.Levels[i].EnemyValues.Add(enemyType, values);
        }

        for (int i = 5; i <= 8; i++)
        {
            var values = new Dictionary<string, float>();
            values.Add("Speed", 3);
            values.Add("FollowSpeed", 5);
            values.Add("Attack1_Range", 1);
            values.Add("Attack2_Range", 10);
            values.Add("Attack1_Damage", 4);
            values.Add("Attack2_Damage", 4);
            values.Add("Follow_Range", 10);
            values.Add("HP", 3);
            values.Add("EnemyState", (int)EnemyState.Dormant);
            GameManager.AA.Levels[i].EnemyValues.Add(enemyType, values);
        }

        for (int i = 9; i <= 12; i++)
        {
            var values = new Dictionary<string, float>();
            values.Add("Speed", 3);
            values.Add("FollowSpeed", 5);
            values.Add("Attack1_Range", 1);
            values.Add("Attack2_Range", 10);
            values.Add("Attack1_Damage", 5);
            values.Add("Attack2_Damage", 5);
            values.Add("Follow_Range", 10);
            values.Add("HP", 5);
            values.Add("EnemyState", (int)EnemyState.Dormant);
            GameManager.AA.Levels[i].EnemyValues.Add(enemyType, values);
        }

    }

    /// <summary>
    /// Turret has Speed 0 in every tier. The first two tiers are identical (damage 5, HP 6), and
    /// levels 9-12 raise them to damage 7 and HP 10.
    /// </summary>
    void SetupTurret()
    {
        var enemyType = "Turret";

        for (int i = 0; i <= 4; i++)
        {
           
            var values = new Dictionary<string, float>();

            values.Add("Speed", 0);
            values.Add("Attack1_Range", 10);
            values.Add("Attack1_Damage", 5);
            values.Add("Follow_Range", 10);
            values.Add("HP", 6);
            values.Add("EnemyState", (int)EnemyState.Dormant);
            GameManager.AA.Levels[i].EnemyValues.Add(enemyType, values);
        }

        for (int i = 5; i <= 8; i++)
        {

            var values = new Dictionary<string, float>();

            values.Add("Speed", 0);
            values.Add("Attack1_Range", 10);
            values.Add("Attack1_Damage", 5);
            values.Add("Follow_Range", 10);
            values.Add("HP", 6);
            values.Add("EnemyState", (int)EnemyState.Dormant);
            GameManager.AA.Levels[i].EnemyValues.Add(enemyType, values);
        }

        for (int i = 9; i <= 12; i++)
        {

            var values = new Dictionary<string, float>();

            values.Add("Speed", 0);
            values.Add("Attack1_Range", 10);
            values.Add("Attack1_Damage", 7);
            values.Add("Follow_Range", 10);
            values.Add("HP", 10);
            values.Add("EnemyState", (int)EnemyState.Dormant);
            GameManager.AA.Levels[i].EnemyValues.Add(enemyType, values);
        }
    }

    /// <summary>
    /// ElectricFloor stores only attack range 0, damage 15 and its state, with the same values on
    /// all thirteen levels. It has no Speed, Follow_Range or HP keys, so code reading this entry
    /// cannot expect them.
    /// </summary>
    void SetupElectricFloor()
    {
        var enemyType = "ElectricFloor";

        for (int i = 0; i <= 4; i++)
        {
            var values = new Dictionary<string, float>();

            values.Add("Attack1_Range", 0);
            values.Add("Attack1_Damage", 15);
            values.Add("EnemyState", (int)EnemyState.Dormant);
            GameManager.AA.Levels[i].EnemyValues.Add(enemyType, values);
        }

        for (int i = 5; i <= 8; i++)
        {

            var values = new Dictionary<string, float>();

            values.Add("Attack1_Range", 0);
            values.Add("Attack1_Damage", 15);
            values.Add("EnemyState", (int)EnemyState.Dormant);
            GameManager.AA.Levels[i].EnemyValues.Add(enemyType, values);
        }

        for (int i = 9; i <= 12; i++)
        {

            var values = new Dictionary<string, float>();


            values.Add("Attack1_Range", 0);
            values.Add("Attack1_Damage", 15);
            values.Add("EnemyState", (int)EnemyState.Dormant);
            GameManager.AA.Levels[i].EnemyValues.Add(enemyType, values);
        }
    }

    /// <summary>
    /// Drone1 is identical in levels 0-4 and 5-8 (damage 4, HP 8). Levels 9-12 raise it to damage 8
    /// and HP 10. Follow range is 15 throughout.
    /// </summary>
    void SetupDrone1()
    {
        var enemyType = "Drone1";


        for (int i = 0; i <= 4; i++)
        {

            var values = new Dictionary<string, float>();

            values.Add("Speed", 3);
            values.Add("FollowSpeed", 5);
            values.Add("Attack1_Range", 5);
            values.Add("Attack1_Damage", 4);
            values.Add("Follow_Range", 15);
            values.Add("HP", 8);
            values.Add("EnemyState", (int)EnemyState.Dormant);
            GameManager.AA.Levels[i].EnemyValues.Add(enemyType, values);
        }

        for (int i = 5; i <= 8; i++)
        {

            var values = new Dictionary<string, float>();

            values.Add("Speed", 3);
            values.Add("FollowSpeed", 5);
            values.Add("Attack1_Range", 5);
            values.Add("Attack1_Damage", 4);
            values.Add("Follow_Range", 15);
            values.Add("HP", 8);
            values.Add("EnemyState", (int)EnemyState.Dormant);
            GameManager.AA.Levels[i].EnemyValues.Add(enemyType, values);
        }

        for (int i = 9; i <= 12; i++)
        {

            var values = new Dictionary<string, float>();

            values.Add("Speed", 3);
            values.Add("FollowSpeed", 5);
            values.Add("Attack1_Range", 5);
            values.Add("Attack1_Damage", 8);
            values.Add("Follow_Range", 15);
            values.Add("HP", 10);
            values.Add("EnemyState", (int)EnemyState.Dormant);
            GameManager.AA.Levels[i].EnemyValues.Add(enemyType, values);
        }
    }

    void SetupDrone2()
    {
        var enemyType = "Drone2";
		// Drone2 uses one loop over all thirteen levels, because its values do not change by tier.
		// Attack2 damage is 0.
		for (int i = 0; i <= 12; i++)
        {
            var values = new Dictionary<string, float>();

            values.Add("Speed", 3);
            values.Add("FollowSpeed", 5);
            values.Add("Attack1_Range", 1);
            values.Add("Attack2_Range", 5);
            values.Add("Attack1_Damage", 15);
            values.Add("Attack2_Damage", 0);
            values.Add("Follow_Range", 15);
            values.Add("HP", 10);
            values.Add("EnemyState", (int)EnemyState.Dormant); 
            GameManager.AA.Levels[i].EnemyValues.Add(enemyType, values);
        }

    }

    /// <summary>
    /// AssassinationTarget splits levels differently from the other enemies: 0-3, 4-7 and 8-12,
    /// using exclusive upper bounds. Damage goes 1, 2, 3 and HP 3, 5, 8, while movement and ranges
    /// match GenericThug.
    /// </summary>
    void SetupAssassinationTarget()
    {
        var enemyType = "AssassinationTarget";

        for (int i = 0; i < 4; i++)
        {
            var values = new Dictionary<string, float>();

            values.Add("Speed", 2);
            values.Add("Attack1_Range", 5);
            values.Add("Attack1_Damage", 1);
            values.Add("Follow_Range", 6);
            values.Add("HP", 3);
            values.Add("EnemyState", (int)EnemyState.Dormant);
            GameManager.AA.Levels[i].EnemyValues.Add(enemyType, values);
        }

        for (int i = 4; i < 8; i++)
        {
            var values = new Dictionary<string, float>();

            values.Add("Speed", 2);
            values.Add("Attack1_Range", 5);
            values.Add("Attack1_Damage", 2);
            values.Add("Follow_Range", 6);
            values.Add("HP", 5);
            values.Add("EnemyState", (int)EnemyState.Dormant);
            GameManager.AA.Levels[i].EnemyValues.Add(enemyType, values);
        }

        // The upper bound 13 covers the last level index, 12, so this tier spans five levels.
        for (int i = 8; i < 13; i++)
        {

            var values = new Dictionary<string, float>();

            values.Add("Speed", 2);
            values.Add("Attack1_Range", 5);
            values.Add("Attack1_Damage", 3);
            values.Add("Follow_Range", 6);
            values.Add("HP", 8);
            values.Add("EnemyState", (int)EnemyState.Dormant);
            GameManager.AA.Levels[i].EnemyValues.Add(enemyType, values);
        }
    }

}
