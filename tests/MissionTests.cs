/*
 * Plays level scenes through their mission scripts and checks the static MissionAccomplished
 * flags, the win and lose windows and what reaches the save. Level builds the save and names the
 * scene; small helpers stand in for the agent's body, the target, a weapon hit and a screen tap,
 * so each test drives only the scripts under test. The seconds passed to EngineLoop.Run bracket
 * the timing each script keeps, such as a planting time or the wait before a result window.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>Assassination, demolition, mission failed and the tutorial.</summary>
public class MissionTests : GameTest
{
	/// <summary>A level scene: the save built, the level's id and name, its MissionAccomplished.</summary>
	static void Level (int id)
	{
		// Launch comes first so the save exists before the level id and name are set on it and
		// before MissionAccomplished is activated.
		Launch ();
		GameManager.AA.ActualLevelID = id;
		Application.loadedLevelName = "Level_DM_" + id;
		Place<MissionAccomplished> ("Missions");
	}

	/// <summary>The agent's body: the collider trigger zones see, tagged Player.</summary>
	static GameObject Agent (float x)
	{
		// Only a sphere collider and the Player tag, with no agent scripts: the tests move it onto
		// trigger zones and bomb spots.
		GameObject agent = new GameObject ("AgentA");
		agent.tag = "Player";
		agent.AddComponent<SphereCollider> ();
		agent.transform.position = new Vector3 (x, 0, 0);
		return agent;
	}

	/// <summary>The target, and the VFXManager object its death is told to.</summary>
	static ObjectiveBehaviour Objective ()
	{
		// Left empty here; the assassination test finds it by name to place a VFXManager under it.
		new GameObject ("VFXManager");
		return Place<ObjectiveBehaviour> ("Target", o => {
			o.gameObject.tag = "Objective";
			o.doubleHead = new GameObject ("DoubleHead");
			o.neck = new GameObject ("Neck").transform;
			o.gameObject.AddComponent<CharacterAudioManager> ();
		});
	}

	/// <summary>A hit as the agent's weapons deliver it.</summary>
	static void Hit (Component target, int weaponID, string weapon)
	{
		// The weapon id and name go first so they are known when ApplyDamage lands; these two pass
		// DontRequireReceiver, while ApplyDamage keeps the default and so needs a receiver on the
		// target.
		target.SendMessage ("GetWeaponID", weaponID, SendMessageOptions.DontRequireReceiver);
		target.SendMessage ("SetWhoHurtMe", weapon, SendMessageOptions.DontRequireReceiver);
		target.SendMessage ("ApplyDamage", 1);
	}

	/// <summary>A tap: the mouse button down for one frame.</summary>
	static void Tap ()
	{
		Input.SetMouseButton (0, true);
		EngineLoop.Frame (0.05f);
		// Released right after the frame, so each call is one press and the next Tap presses
		// again.
		Input.SetMouseButton (0, false);
	}

	[Fact]
	public void AssassinationWinsAfterTheDelayAndOpensTheNextLevel ()
	{
		Level (3);
		GameObject blood = new GameObject ("Blood");
		GameObject smoke = new GameObject ("Smoke");
		// The smoke prefab goes in the Particles pool and is tied to the pistol, so a pistol kill
		// spawns Smoke(Clone).
		PoolManager.Pools ["Particles"].prefabs.Add (smoke);
		ObjectiveBehaviour target = Objective ();
		Place<VFXManager> ("Target", v => v.properties = new List<VFXManager.props> {
			new VFXManager.props { prefabVFX = smoke.transform, weapons = new List<VFXManager.Weapons_Type> { VFXManager.Weapons_Type.Pistol } }
		}, GameObject.Find ("VFXManager").transform);
		target.bloodFX = blood;
		EnemiesAnimatorController animation = target.gameObject.AddComponent<EnemiesAnimatorController> ();
		animation.type = EnemyType.Objetive;
		animation.animator = target.gameObject.AddComponent<Animator> ();
		EngineLoop.Frame (0.05f);

		// By 0.1 s after the pistol hit the kill is stored for level 3 with its weapon, the target
		// drops to layer 0 and the blood clone hangs on its neck, but the win window waits until
		// 3.6 s.
		Hit (target, 0, "Pistol");
		EngineLoop.Run (0.1f);
		Assert.True (MissionAccomplished.assassinationAccomplished);
		Assert.Equal ("Pistol", GameManager.AA.ObjectivesXWeapon [3]);
		Assert.Equal (0, target.gameObject.layer);
		Assert.True (animation.animator.GetBool ("DieProyectil"));
		Assert.Same (target.neck, GameObject.Find ("Blood(Clone)").transform.parent);
		Assert.NotNull (GameObject.Find ("Smoke(Clone)"));
		Assert.False (MissionAccomplished.showWinWindow);

		EngineLoop.Run (3.5f);
		Assert.True (MissionAccomplished.showWinWindow);

		// The save now opens level 4 in the level select.
		Relaunch ();
		// Relaunch keeps the prefs file, so the level select loads Levels [3] as complete, opens
		// button 4 and still has the weapon stored.
		Application.loadedLevelName = "[5]LevelSelect";
		LevelToLoad button = Place<LevelToLoad> ("UI-ButtonLevel4", b => {
			b.LoadData = true;
			b.gameObject.AddComponent<UISprite> ();
			b.gameObject.AddComponent<BoxCollider> ();
		});
		EngineLoop.Frame (0.05f);
		Assert.True (GameManager.AA.Levels [3].LevelComplete);
		Assert.Equal ("Pistol", GameManager.AA.ObjectivesXWeapon [3]);
		Assert.True (button.collider.enabled);
	}

	[Fact]
	public void AgentPlantsEveryBombAndTheDemolitionIsDone ()
	{
		Level (4);
		GamePlayManager.InGameScreen = InGameScreens.Game;
		AudioClip planted = new AudioClip ("Audio_C4_planted", 1f);
		AudioLibrary.EventAudio [EventAudioClip.C4_Planted_Success] = planted;
		AudioClip allReady = new AudioClip ("AllReady", 1f);
		CountPlantedBombs bombs = Place<CountPlantedBombs> ("Bombs", c => c.allReady = allReady);
		Demolicion[] spots = new Demolicion[2];
		// Two spots 10 apart with a 2 s arming time, each a trigger under the counter; the agent
		// starts at -5, outside both.
		for (int i = 0; i < 2; i++)
			spots [i] = Place<Demolicion> ("Bomb" + i, d => {
				d.armingTime = 2f;
				d.transform.position = new Vector3 (10 * i, 0, 0);
				d.gameObject.AddComponent<SphereCollider> ().isTrigger = true;
				d.gameObject.AddComponent<C4AudioController> ();
			}, bombs.transform);
		GameObject agent = Agent (-5);
		EngineLoop.Frame (0.05f);

		agent.transform.position = Vector3.zero;
		EngineLoop.Frame (0.05f);
		// Standing on spot 0 makes it GamePlayManager.armingBomb; at 1.55 s it is not planted, by
		// 2.15 s it is, the slot is cleared and the planted clip has played once, but one bomb of
		// two is no demolition.
		Assert.Same (spots [0].transform, GamePlayManager.armingBomb);
		EngineLoop.Run (1.5f);
		Assert.False (spots [0].bombPlanted);
		EngineLoop.Run (0.6f);
		Assert.True (spots [0].bombPlanted);
		Assert.Null (GamePlayManager.armingBomb);
		Assert.Equal (new[] { planted }, spots [0].audio.played);
		Assert.False (MissionAccomplished.demolitionAccomplished);

		// Moving to spot 1 and waiting 2.2 s plants the second bomb, which completes the
		// demolition and plays the all-ready clip on the GameAudioManager object.
		agent.transform.position = new Vector3 (10, 0, 0);
		EngineLoop.Run (2.2f);
		Assert.True (spots [1].bombPlanted);
		Assert.True (MissionAccomplished.demolitionAccomplished);
		Assert.Contains (allReady, GameObject.Find ("GameAudioManager").audio.played);
	}

	[Fact]
	public void AgentKilledStopsTheClockAndLosesAfterTheDelay ()
	{
		Level (2);
		GamePlayManager.InGameScreen = InGameScreens.Game;
		Place<Timer> ("Clock", t => t.levelTime = 2f);
		// The agent stands on layer 8 so its drop to layer 0 on death can be seen.
		BattleExit agent = Place<BattleExit> ("AgentA", a => a.gameObject.layer = 8);
		Place<AgentHealthGameOver> ("GameOver", g => g.timeToShowLoseWindow = 5f);
		EngineLoop.Frame (0.05f);

		// With HP at 0 the clock stops before its 2 s run out, so timeFinished stays false; the
		// lose window waits its 5 s: not shown at 4.55 s, shown by 5.55 s.
		GameManager.AA.Player.ActualHP = 0;
		EngineLoop.Run (4.5f);
		Assert.True (MissionAccomplished.playerKilled);
		Assert.True (Timer.stopTime);
		Assert.False (MissionAccomplished.timeFinished);
		Assert.Equal (0, agent.gameObject.layer);
		Assert.False (MissionAccomplished.showLoseWindow);

		EngineLoop.Run (1f);
		Assert.True (MissionAccomplished.showLoseWindow);
	}

	[Fact]
	public void ClockPausedInTheTacticViewThenRunningOutLoses ()
	{
		Level (1);
		Place<Timer> ("Clock", t => t.levelTime = 2f);
		// The screen starts on Tactic, so 5 s pass without the 2 s clock running out.
		EngineLoop.Run (5f);
		Assert.False (MissionAccomplished.timeFinished);

		// Play switches to the game screen; 2.1 s runs out the clock, the lose window comes
		// between 2.5 and 3.1 s later, and level 1 stays incomplete.
		Play (2.1f);
		Assert.True (MissionAccomplished.timeFinished);
		EngineLoop.Run (2.5f);
		Assert.False (MissionAccomplished.showLoseWindow);
		EngineLoop.Run (0.6f);
		Assert.True (MissionAccomplished.showLoseWindow);
		Assert.False (GameManager.AA.Levels [1].LevelComplete);
	}

	[Fact]
	public void DemolitionLevelWinsOnlyWithBothMissions ()
	{
		Level (8);
		ObjectiveBehaviour target = Objective ();
		CountPlantedBombs bombs = Place<CountPlantedBombs> ("Bombs");
		EngineLoop.Frame (0.05f);

		// Level 8 needs both missions: the garrote kill alone shows no win in 5 s, then
		// BombsPlanted called by hand wins by 3.5 s and completes Levels [8].
		Hit (target, 4, "Garrote");
		EngineLoop.Run (5f);
		Assert.False (MissionAccomplished.showWinWindow);

		bombs.BombsPlanted ();
		EngineLoop.Run (3.5f);
		Assert.True (MissionAccomplished.showWinWindow);
		Assert.True (GameManager.AA.Levels [8].LevelComplete);
	}

	[Fact]
	public void DemolitionLevelLostWhenTheClockRunsOutWithAMissionUndone ()
	{
		Level (12);
		GamePlayManager.InGameScreen = InGameScreens.Game;
		Place<Timer> ("Clock", t => t.levelTime = 1f);
		// The demolition is done but not the kill; the 1 s clock runs out, the lose window shows
		// by 4.2 s and the screen is sent back to Tactic.
		MissionAccomplished.demolitionAccomplished = true;
		EngineLoop.Run (4.2f);
		Assert.True (MissionAccomplished.showLoseWindow);
		Assert.False (MissionAccomplished.showWinWindow);
		Assert.Equal (InGameScreens.Tactic, GamePlayManager.InGameScreen);

		// The kill without the demolition: the clock runs on to the loss.
		EngineLoop.Reset ();
		Level (12);
		GamePlayManager.InGameScreen = InGameScreens.Game;
		Place<Timer> ("Clock", t => t.levelTime = 1f);
		ObjectiveBehaviour target = Objective ();
		EngineLoop.Frame (0.05f);
		Hit (target, 4, "Garrote");
		EngineLoop.Run (4.2f);
		Assert.True (MissionAccomplished.showLoseWindow);
		Assert.False (MissionAccomplished.showWinWindow);
	}

	/// <summary>The tutorial level: its dialog (ending a section at line 2) and its zones.</summary>
	static TutorialManager Tutorial ()
	{
		Level (0);
		return Place<TutorialManager> ("Tutorial", t => {
			t.label = t.gameObject.AddComponent<UILabel> ();
			t.sectionEnds = new[] { 2 };
		});
	}

	static TutorialTrigger Zone (TutorialManager tutorial, float x, int index = 0, bool finish = false)
	{
		// Each zone is a trigger at x on the line the agent moves along, parented to the tutorial,
		// with its index and finish flag.
		return Place<TutorialTrigger> ("Zone", z => {
			z.index = index;
			z.isFinish = finish;
			z.transform.position = new Vector3 (x, 0, 0);
			z.gameObject.AddComponent<SphereCollider> ().isTrigger = true;
		}, tutorial.transform);
	}

	[Fact]
	public void TutorialLinesHoldMovementUntilReadThenTheObjectiveEndsIt ()
	{
		TutorialManager tutorial = Tutorial ();
		Zone (tutorial, 10);
		GameObject agent = Agent (0);
		EngineLoop.Frame (0.05f);

		agent.transform.position = new Vector3 (10, 0, 0);
		EngineLoop.Frame (0.05f);
		Assert.True (TutorialManager.isDialog);
		Assert.Equal (TutorialDialog.TutorialEnglish [DialogTypeTutorial.Tuto0], tutorial.label.text);
		// Ten seconds without a tap leave Tuto0 up; each Tap moves one line, and after Tuto1 the
		// section end closes the dialog and clears the label.
		EngineLoop.Run (10f);
		Tap ();
		Assert.Equal (TutorialDialog.TutorialEnglish [DialogTypeTutorial.Tuto1], tutorial.label.text);
		Tap ();
		Assert.False (TutorialManager.isDialog);
		Assert.Equal ("", tutorial.label.text);

		// Facing the objective shows the last section; reading it accomplishes the mission.
		TutorialManager.isObjective = true;
		EngineLoop.Frame (0.05f);
		Assert.Equal (TutorialDialog.TutorialEnglish [DialogTypeTutorial.Tuto2], tutorial.label.text);
		for (int line = 2; line < 34; line++)
			Tap ();
		Assert.False (TutorialManager.isDialog);
		Assert.True (MissionAccomplished.assassinationAccomplished);
		EngineLoop.Run (3.5f);
		Assert.True (MissionAccomplished.showWinWindow);
	}

	[Fact]
	public void TutorialWithDialogsOffKeepsItsPlaceAndTheFinishZoneEndsIt ()
	{
		TutorialManager tutorial = Tutorial ();
		GameManager.AA.DialogOnOff = false;
		// The first zone has index 30 and is crossed with dialogs off, so no dialog opens.
		Zone (tutorial, 10, 30);
		Zone (tutorial, 20);
		Zone (tutorial, 30, 0, true);
		GameObject agent = Agent (0);
		EngineLoop.Frame (0.05f);

		agent.transform.position = new Vector3 (10, 0, 0);
		EngineLoop.Frame (0.05f);
		Assert.False (TutorialManager.isDialog);

		// Dialogs turned back on: the next zone speaks from where the tutorial is.
		GameManager.AA.DialogOnOff = true;
		agent.transform.position = new Vector3 (20, 0, 0);
		EngineLoop.Frame (0.05f);
		// The zone at x 20 has index 0, yet the line shown is Tuto29, not Tuto0.
		Assert.Equal (TutorialDialog.TutorialEnglish [DialogTypeTutorial.Tuto29], tutorial.label.text);

		// With dialogs off again, the finish zone still accomplishes the assassination.
		GameManager.AA.DialogOnOff = false;
		agent.transform.position = new Vector3 (30, 0, 0);
		EngineLoop.Frame (0.05f);
		Assert.False (TutorialManager.isDialog);
		Assert.True (MissionAccomplished.assassinationAccomplished);
	}
}
