/*
 * Tests the save that a launch builds, reloads or rebuilds, and the store's buy and upgrade paths.
 * Each test starts the game with Launch, then reads the GameManager.AA save object and the
 * PlayerPrefs keys. Relaunch followed by Launch stands for restarting the app, so a value survives
 * only if DataManager.Save or the store wrote it. A fresh save comes back with 500 MagnifiCENTS,
 * which marks a rebuild.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The save set up at launch, and the store: buy and upgrade.</summary>
public class SaveTests : GameTest
{
	[Fact]
	public void FreshLaunchBuildsAndSavesTheCatalogue ()
	{
		// Resets the static sign-in state and request counter so the final assert counts only this
		// launch's authentication requests.
		PlayGameServices.signedIn = false;
		PlayGameServices.authenticateRequests = 0;
		Launch ();

		GameManager save = GameManager.AA;
		// Weapon IDs run 0 to 12 in list order, so an index into Weapons is also the weapon's ID.
		Assert.Equal (Enumerable.Range (0, 13), save.Weapons.Select (w => w.ID));
		// Same checks identity, not equality: the player's weapon list holds the catalogue's own
		// entries, so a change through either one is seen through both.
		Assert.Same (save.Weapons [4], save.Player.Weapons [4]);
		Assert.Equal (14, save.Levels.Count);
		Assert.All (save.Levels.Take (13), l => Assert.Contains ("GenericThug", l.EnemyValues.Keys));
		Assert.Equal (48, save.Achievements.Count);
		Assert.DoesNotContain (true, save.Achievements.Values);
		Assert.Equal (Enumerable.Range (1, 12), save.ObjectivesXWeapon.Keys);
		Assert.Equal ("NULL", save.LastLevel);
		Assert.False (save.FirstPlay);
		Assert.True (save.DialogOnOff);
		Assert.Equal (500, save.MagnifiCENTS);
		Assert.Equal (0.007f, PlayerPrefs.GetFloat ("BuildVersion"));
		// The built save is written as a string under the "AA" key.
		Assert.NotEqual (string.Empty, PlayerPrefs.GetString ("AA"));
		Assert.Equal (1, PlayGameServices.authenticateRequests);
	}

	[Fact]
	public void RelaunchOfTheSameBuildLoadsTheSave ()
	{
		Launch ();
		GameManager.AA.MagnifiCENTS = 123;
		GameManager.AA.Levels [2].EnemyValues ["GenericThug"] ["HP"] = 9f;
		DataManager.Save ();

		Relaunch ();
		// The count is taken after Relaunch, so the assert below shows that loading an existing
		// save makes no further authentication request.
		int requests = PlayGameServices.authenticateRequests;
		Launch ();

		Assert.Equal (requests, PlayGameServices.authenticateRequests);
		Assert.Equal (123, GameManager.AA.MagnifiCENTS);
		Assert.Equal (9f, GameManager.AA.Levels [2].EnemyValues ["GenericThug"] ["HP"]);
		// After loading, the player's list is the very same list object as the catalogue.
		Assert.Same (GameManager.AA.Weapons, GameManager.AA.Player.Weapons);
	}

	[Fact]
	public void DeleteDataAndAnotherBuildRebuild ()
	{
		Launch ();
		GameManager.AA.MagnifiCENTS = 1;
		DataManager.Save ();
		Relaunch ();
		// With deleteData the stored save is dropped, and the coins are back at the fresh value of
		// 500.
		Launch (deleteData: true);
		Assert.Equal (500, GameManager.AA.MagnifiCENTS);

		GameManager.AA.MagnifiCENTS = 1;
		DataManager.Save ();
		// A stored build version of 0.006, older than the 0.007 a fresh launch writes, also forces
		// a rebuild.
		PlayerPrefs.SetFloat ("BuildVersion", 0.006f);
		Relaunch ();
		Launch ();
		Assert.Equal (500, GameManager.AA.MagnifiCENTS);
	}

	[Fact]
	public void BuyingPaysAndMarksTheWeaponPurchased ()
	{
		Launch ();
		Weapon knife = GameManager.AA.Weapons [1];
		// Price plus 5, so a successful purchase leaves exactly 5.
		GameManager.AA.MagnifiCENTS = knife.Price + 5;

		knife.BuyWeapon ();

		Assert.Equal (5, GameManager.AA.MagnifiCENTS);
		Assert.Equal (WeaponState.Purchased, knife.WeaponState);
		// A weapon that is Locked stays Locked when BuyWeapon is called on it.
		knife.WeaponState = WeaponState.Locked;
		knife.BuyWeapon ();
		Assert.Equal (WeaponState.Locked, knife.WeaponState);
	}

	[Fact]
	public void UpgradePaysTheNextStepAndSaves ()
	{
		Launch ();
		Weapon pistol = GameManager.AA.Weapons [0];
		// Enough for three paid steps costing 1000, 2500 and 5000, with 10 left over.
		GameManager.AA.MagnifiCENTS = 1000 + 2500 + 5000 + 10;

		pistol.ApplyUpgrade ("DanoAtaque");
		Assert.Equal (3, pistol.WeaponSkils ["DanoAtaque"]);
		// The first upgrade reaches level 3 and costs 1000 (8510 − 1000 = 7510), which unlocks
		// achievement 21 but not 22.
		Assert.Equal (2510 + 5000, GameManager.AA.MagnifiCENTS);
		Assert.True (GameManager.AA.Achievements [21]);
		Assert.False (GameManager.AA.Achievements [22]);

		pistol.ApplyUpgrade ("DanoAtaque");
		pistol.ApplyUpgrade ("DanoAtaque");
		// The next two steps cost 2500 and 5000, reach level 5, leave 10 coins and unlock
		// achievement 22.
		Assert.Equal (5, pistol.WeaponSkils ["DanoAtaque"]);
		Assert.True (GameManager.AA.Achievements [22]);

		// At level 5 a further upgrade changes neither the skill nor the coins, and RangoAtaque is
		// also at 5 here.
		pistol.ApplyUpgrade ("DanoAtaque");
		pistol.ApplyUpgrade ("RangoAtaque");
		Assert.Equal (5, pistol.WeaponSkils ["DanoAtaque"]);
		Assert.Equal (5, pistol.WeaponSkils ["RangoAtaque"]);
		Assert.Equal (10, GameManager.AA.MagnifiCENTS);

		// The upgrade persists across a relaunch, so ApplyUpgrade saved it without an explicit
		// DataManager.Save.
		Relaunch ();
		Launch ();
		Assert.Equal (5, GameManager.AA.Weapons [0].WeaponSkils ["DanoAtaque"]);
		Assert.Equal (10, GameManager.AA.MagnifiCENTS);
	}
}
