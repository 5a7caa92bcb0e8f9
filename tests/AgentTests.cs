/*
 * Drives the agent's side of a level through the engine loop. Helpers build a level with the agent
 * on a route, add GenericThugs with a weapon already chosen on them, and fire animation events by
 * name through a character's EventListener. Each test then advances time with EngineLoop.Run,
 * EngineLoop.Frame or Play and checks cameras, screens, turns, health and saved counters. The
 * order of those time steps against SendMessage and ListenEvent calls decides what a test sees.
 */
using UnityEngine;
using Xunit;

/// <summary>The tactic screen, route, the agent's fights, consumables.</summary>
public class AgentTests : GameTest
{
	/// <summary>A level with the save built; the agent at the origin facing +z on the route.</summary>
	static AgentABehaviour Level (params Vector3[] route)
	{
		Launch ();
		new GameObject ("VFXManager");
		Place<MissionAccomplished> ("Missions");
		return Agent (Vector3.zero, 0, route);
	}

	/// <summary>A GenericThug with level 0's values, the weapon chosen on it.</summary>
	static GenericThugBehaviour Thug (Vector3 position, float yaw, int weaponChosen)
	{
		// The setup callback puts the chosen weapon on the thug before the test goes on. In these
		// tests -1 means no weapon, 0 is the pistol (the "Pistol" object shows) and 4 the garrote.
		// WrapType.ONCE is its patrol wrap.
		return (GenericThugBehaviour)Enemy (Enemies.GenericThug, position, yaw,
			e => e.gameObject.AddComponent<SelectWeaponToAttack_CircularButtonList> ().ActualSelected = weaponChosen, WrapType.ONCE);
	}

	static EventListener Events (Component character)
	{
		// Animation events are heard on a child of the character, so the search includes children
		// and uses the first EventListener it finds.
		return character.GetComponentInChildren<EventListener> ();
	}

	/// <summary>A thug 4 units ahead facing the agent, the pistol chosen on it.</summary>
	static GenericThugBehaviour FaceToFace (out AgentABehaviour agent)
	{
		agent = Level (Vector3.zero, new Vector3 (0, 0, 20));
		// Yaw 180 turns the thug toward -z, facing the agent at the origin. Half a second of play
		// lets it be seen, and 464 expects the thug as the agent's Target.
		GenericThugBehaviour thug = Thug (new Vector3 (0, 0, 4), 180, 0);
		Play (0.5f);
		return thug;
	}

	[Fact]
	public void TacticScreenCamerasAndFollowCamera ()
	{
		AgentABehaviour agent = Level (Vector3.zero, new Vector3 (0, 0, 20));
		GenericThugBehaviour thug = Thug (new Vector3 (8, 0, 8), 0, 0);
		GameObject floors = new GameObject ("Floors");
		// Three tiles go in, but 374 expects only two children under floorPath, and floorPath
		// hidden while the tactic screen is up.
		foreach (string tile in new [] { "Floor0", "Floor1", "Wall_Avoid" })
			new GameObject (tile).transform.parent = floors.transform;
		Gui ();
		GameObject options = new GameObject ("Options"), chosen = new GameObject ("WeaponSelected");
		Place<ActivateTacticInterface> ("TacticUI", u => { u.options = options; u.weaponSelected = chosen; });
		Transform rig = new GameObject ("TacticRig").transform;
		rig.position = new Vector3 (0, 20, 0);
		TacticCameraNavigation tactic = Place<TacticCameraNavigation> ("TacticCamera", n => {
			n.transform.localPosition = Vector3.zero;
			n.transform.localRotation = Quaternion.Euler (90, 0, 0);
			Camera c = n.gameObject.AddComponent<Camera> ();
			// Both cameras carry the MainCamera tag. The stub's Camera.main returns the first
			// enabled one, so it follows whichever camera 376 and 391 find enabled.
			c.tag = "MainCamera";
			c.orthographic = true;
			c.orthographicSize = 15;
		}, rig);
		CameraFollow follow = Place<CameraFollow> ("GameCamera", f => {
			f.camera = f.gameObject.AddComponent<Camera> ();
			f.tag = "MainCamera";
			f.offset = new Vector3 (0, 8, -6);
		});
		tactic.cameraFollow = follow;
		Place<GamePlayManager> ("GamePlay", g => {
			g.tacticCamera = tactic.camera;
			g.gameCamera = follow.camera;
			g.container = floors.transform;
		});
		EngineLoop.Run (0.1f);
		Assert.Equal (2, GamePlayManager.floorPath.transform.childCount);
		Assert.False (GamePlayManager.floorPath.activeSelf);
		Assert.True (tactic.camera.enabled && !follow.camera.enabled && options.activeSelf && chosen.activeSelf);

		// Pinch 2 cm: zoom in from 15 to 11; a long drag pans only as far as the zoom allows.
		tactic.SendMessage ("OnPinch", new PinchGesture { Delta = 2 * Screen.dpi / 2.54f });
		EngineLoop.Run (3f);
		// The last argument is a precision of one decimal place, so the eased size only has to be
		// near 11.
		Assert.Equal (11f, tactic.camera.orthographicSize, 1);
		tactic.SendMessage ("OnDrag", new DragGesture { DeltaMove = new Vector2 (-5000, 0) });
		// One 0.05 s frame applies the drag. A -5000 px move is far more than the pan allows, and
		// x ends at 4 units.
		EngineLoop.Frame (0.05f);
		Assert.Equal (4f, tactic.transform.localPosition.x, 1);
		// A double tap on the thug clears the weapon chosen on it.
		Input.mousePosition = tactic.camera.WorldToScreenPoint (thug.transform.position);
		tactic.SendMessage ("OnDoubleTap", new TapGesture ());
		Assert.Equal (-1, thug.GetComponent<SelectWeaponToAttack_CircularButtonList> ().ActualSelected);

		// Playing for 3 s leaves the tactic screen: the cameras swap, the tactic camera returns to
		// the rig and its size goes back to 15.
		Play (3f);
		Assert.True (!tactic.camera.enabled && follow.camera.enabled && !options.activeSelf && !chosen.activeSelf);
		Assert.Equal (rig.position, tactic.transform.position);
		Assert.Equal (15f, tactic.camera.orthographicSize, 1);
		Assert.True (Vector3.Distance (agent.transform.position + follow.offset, follow.transform.position) < 1f);
		// Dragged, the follow camera stops following the walking agent.
		tactic.SendMessage ("OnDrag", new DragGesture { Phase = ContinuousGesturePhase.Started });
		// The Started phase alone is sent, with no Ended, so the hold lasts through the run that
		// follows.
		Vector3 held = follow.transform.position;
		EngineLoop.Run (1f);
		Assert.Equal (held, follow.transform.position);
		// Offset z is -6, so held.z + 7 is one unit past where the agent stood when the camera
		// stopped. The agent must have walked beyond that.
		Assert.True (agent.transform.position.z > held.z - follow.offset.z + 1);
	}

	[Fact]
	public void WeaponIconSetsTheWeaponChosenOnItsEnemy ()
	{
		Launch ();
		GenericThugBehaviour thug = Thug (Vector3.zero, 0, -1);
		Transform level = thug.transform;
		// Five nested levels lie between the icon and the thug, so the icon has to find its enemy
		// through several parents.
		for (int i = 0; i < 5; i++) {
			Transform child = new GameObject ("Ring" + i).transform;
			child.parent = level;
			level = child;
		}
		Click (Place<WeaponIconClicked> ("RPG", w => w.weaponID = 3, level));
		Assert.Equal (3, thug.GetComponent<SelectWeaponToAttack_CircularButtonList> ().ActualSelected);
	}

	[Fact]
	public void AgentWalksItsRouteInTheGameScreen ()
	{
		AgentABehaviour agent = Level (Vector3.zero, new Vector3 (0, 0, 6), new Vector3 (6, 0, 0));
		PathFollower walker = agent.GetComponent<PathFollower> ();
		// Run alone, without Play, leaves the agent at the origin.
		EngineLoop.Run (1f);
		Assert.Equal (Vector3.zero, agent.transform.position);

		// Tab at the start takes the shortcut to the last point, lined up with the agent.
		Play (0.05f);
		Assert.Equal (InGameScreens.Game, GamePlayManager.InGameScreen);
		// The key is held for a whole second of frames and then released, so the shortcut is read
		// while it is down.
		Input.SetKey (KeyCode.Tab, true);
		EngineLoop.Run (1f);
		Input.SetKey (KeyCode.Tab, false);
		Assert.Same (PathManager.pathPoints [0], walker.Target);
		Assert.Equal (new Vector3 (6, 0, 0), walker.Target.transform.position);
		Assert.Equal (0.6f, agent.animator.GetFloat ("Speed"));

		float x = agent.transform.position.x;
		EngineLoop.Run (0.5f);
		// 1.05 units in 0.5 s is a walk of 2.1 units a second, with an Animator Speed of 0.6.
		Assert.Equal (1.05f, agent.transform.position.x - x, 0.1f);
		// The run button held runs; released, the agent walks again; the stop button held stops it.
		GUIManager gui = Gui ();
		x = agent.transform.position.x;
		gui.runButton.SendMessage ("OnPress", true);
		EngineLoop.Run (0.5f);
		// Running covers 1.65 units in 0.5 s, 3.3 units a second, with Speed 1.1.
		Assert.Equal (1.65f, agent.transform.position.x - x, 0.1f);
		Assert.Equal (1.1f, agent.animator.GetFloat ("Speed"));
		gui.runButton.SendMessage ("OnPress", false);
		// One frame after the release lets the walk take hold before the next measurement starts.
		EngineLoop.Frame (0.05f);
		x = agent.transform.position.x;
		EngineLoop.Run (0.5f);
		Assert.Equal (1.05f, agent.transform.position.x - x, 0.1f);
		gui.stopButton.SendMessage ("OnPress", true);
		// One frame lets the stop take hold before x is read, so the 0.5 s run that follows must
		// not move the agent at all.
		EngineLoop.Frame (0.05f);
		x = agent.transform.position.x;
		EngineLoop.Run (0.5f);
		gui.stopButton.SendMessage ("OnPress", false);
		Assert.Equal (x, agent.transform.position.x);
	}

	[Fact]
	public void AgentEngagesAThugAheadAndTheyTradeShotsTurnByTurn ()
	{
		AgentABehaviour agent;
		GenericThugBehaviour thug = FaceToFace (out agent);
		Assert.Same (thug.transform, agent.Target);
		Assert.True (Turn (agent));
		Assert.True (agent.animator.GetBool ("AttackPistol"));
		Assert.True (GameObject.Find ("Pistol").activeSelf);

		// The agent's "Attack" event deals the hit, and the thug is left at 1 health. "End" then
		// passes the turn to the thug.
		Events (agent).ListenEvent ("Attack");
		EngineLoop.Run (0.1f);
		Assert.Equal (1, thug.Health);
		Events (agent).ListenEvent ("End");
		EngineLoop.Run (0.5f);
		Assert.True (Turn (thug));

		Events (thug).ListenEvent ("Attack");
		EngineLoop.Run (0.1f);
		Assert.Equal (2, GameManager.AA.Player.ActualHP);
		Events (thug).ListenEvent ("End");
		EngineLoop.Run (0.5f);
		Assert.True (Turn (agent));
	}

	[Fact]
	public void TurnsGoInOrderOfEntryAndPassOnLeaving ()
	{
		// The agents are created as a, b, c but enter as b, a, c, so turns follow entry order. b's
		// second entry does not take the turn from it.
		Battle_Agent a = Place<Battle_Agent> ("a"), b = Place<Battle_Agent> ("b"), c = Place<Battle_Agent> ("c");
		b.OnBattleEnter ();
		a.OnBattleEnter ();
		c.OnBattleEnter ();
		b.OnBattleEnter ();
		Assert.True (b.MyTurn && !a.MyTurn);
		BattleController.SwithTurn ();
		Assert.True (a.MyTurn);
		BattleController.SwithTurn ();
		BattleController.SwithTurn ();
		Assert.True (b.MyTurn);
		// Leaving on its own turn passes the turn on. Destroying a does the same, and once c, the
		// last agent, leaves, no turn is held.
		b.OnBattleExit ();
		Assert.True (a.MyTurn);
		Object.Destroy (a.gameObject);
		Assert.True (c.MyTurn);
		c.OnBattleExit ();
		Assert.False (c.MyTurn);
	}

	[Fact]
	public void OutOfWeaponRangeTheAgentHoldsUntilTheThugComesInRange ()
	{
		AgentABehaviour agent = Level (Vector3.zero, new Vector3 (0, 0, 20));
		// At 5.4 units the thug is out of the pistol's reach and the agent stays put. At 4.5 (515)
		// it engages, so in level 0's values the reach lies between the two.
		GenericThugBehaviour thug = Thug (new Vector3 (0, 0, 5.4f), 180, 0);
		Play (2f);
		Assert.Equal (Vector3.zero, agent.transform.position);
		Assert.Null (agent.Target);

		thug.transform.position = new Vector3 (0, 0, 4.5f);
		EngineLoop.Run (0.2f);
		Assert.Same (thug.transform, agent.Target);
		Assert.True (Turn (agent));
	}

	[Fact]
	public void WithNoWeaponChosenTheAgentFleesPastTheThug ()
	{
		AgentABehaviour agent = Level (Vector3.zero, new Vector3 (0, 0, 20));
		GenericThugBehaviour thug = Thug (new Vector3 (0, 0, 4), 180, -1);
		Play (0.5f);
		Assert.True (Turn (thug));
		Events (thug).ListenEvent ("Attack");
		EngineLoop.Frame (0.05f);
		Events (thug).ListenEvent ("End");
		// The thug's attack and end are played by events; 538 expects its hit to leave the agent
		// at 2 HP.
		EngineLoop.Run (0.2f);
		// The agent's turn opens the tactic screen; played on with no weapon, the agent flees.
		Assert.Equal (InGameScreens.Tactic, GamePlayManager.InGameScreen);
		Play (2f);
		Assert.True (AgentABehaviour.runAway);
		Assert.False (Turn (agent) || Turn (thug));
		Assert.True (agent.transform.position.z > 3);
		Assert.Equal (2, GameManager.AA.Player.ActualHP);
	}

	[Fact]
	public void GarroteFromBehindKillsTheThug ()
	{
		AgentABehaviour agent = Level (Vector3.zero, new Vector3 (0, 0, 20));
		// Yaw 0 has the thug facing away from the agent, which is behind it at the origin, and 4
		// chooses the garrote.
		GenericThugBehaviour thug = Thug (new Vector3 (0, 0, 3), 0, 4);
		Play (2f);
		Assert.True (agent.animator.GetBool ("AttackKickGarrote"));
		Assert.Equal (EnemyState.DieGarrote, thug.State);
		Events (agent).ListenEvent ("End");
		EngineLoop.Frame (0.05f);
		Assert.True (thug.Health <= 0);
		Assert.Null (agent.Target);
		Assert.Equal (1, GameManager.AA.GarroteKill);

		// Taken on (SetNewPlayer) while it waits for the agent to come in range, a thug stops waiting.
		GenericThugBehaviour far = Thug (new Vector3 (0, 0, 15), 180, 4);
		EngineLoop.Frame (0.05f);
		// SetPlayer comes before SetNewPlayer, and only after the second call is CheckRange
		// expected off.
		far.SendMessage ("SetPlayer", agent.transform);
		far.SendMessage ("SetNewPlayer", agent.transform);
		Assert.False (far.Vision.CheckRange);
	}

	[Fact]
	public void TheLastRoundClearsTheWeaponChosenOnTheEnemy ()
	{
		AgentABehaviour agent;
		GenericThugBehaviour thug = FaceToFace (out agent);
		// With the pistol's capacity at 1, the first attack is its last round, and that clears the
		// choice to -1.
		GameManager.AA.Weapons [0].WeaponSkils ["Capacidad"] = 1;
		Events (agent).ListenEvent ("Attack");
		EngineLoop.Frame (0.05f);
		Assert.Equal (-1, thug.GetComponent<SelectWeaponToAttack_CircularButtonList> ().ActualSelected);
		Events (agent).ListenEvent ("End");
		EngineLoop.Frame (0.05f);
		Assert.True (Turn (thug));
	}

	[Fact]
	public void ConsumablesHealArmourAndMask ()
	{
		AgentABehaviour agent = Level (Vector3.zero);
		foreach (string fx in new [] { "HealthKitFX", "BodyArmorFX" })
			PoolManager.Pools ["Particles"].prefabs.Add (new GameObject (fx));
		Consumables consumables = agent.gameObject.AddComponent<Consumables> ();
		consumables.bodyArmor = consumables.thugMask = consumables.rayban = new GameObject ("Kit");
		// One frame lets the Consumables component start before its messages arrive.
		EngineLoop.Frame (0.05f);
		// Health: capped by the agent's HP skill (10).
		agent.SendMessage ("SetHealthKit", 20);
		Assert.Equal (10, GameManager.AA.Player.ActualHP);
		agent.SendMessage ("ApplyDamage", 5f);
		consumables.UseHealthKit ();
		// 10 HP minus 5 damage is 5; the stored kit then brings it to 7.
		Assert.Equal (7, GameManager.AA.Player.ActualHP);
		// Armour 3 takes a hit of 2 whole, then 1 of the next 2.
		agent.SendMessage ("SetBodyArmor", 3);
		agent.SendMessage ("ApplyDamage", 2f);
		Assert.Equal (7, GameManager.AA.Player.ActualHP);
		agent.SendMessage ("ApplyDamage", 2f);
		Assert.Equal (6, GameManager.AA.Player.ActualHP);
		Assert.False (agent.usingBodyArmor || agent.bodyArmor.activeSelf);

		// Masked, the agent is not seen by a thug facing it; the mask comes off after 5 s.
		agent.SendMessage ("SetThugMask", 5);
		GenericThugBehaviour thug = Thug (new Vector3 (0, 0, 4), 180, -1);
		// The Animator stub is given a "Mask" state tag halfway through. At 0.96 (607) it is near
		// the end, and the mask is expected to stay on.
		agent.animator.stateTag = "Mask";
		agent.animator.stateNormalizedTime = 0.5f;
		Play (1f);
		Assert.True (agent.thugMask.activeSelf);
		agent.animator.stateNormalizedTime = 0.96f;
		EngineLoop.Run (4f);
		Assert.Null (thug.GetComponent<VisionAgent> ().Target);
		Assert.False (Turn (thug));
		Assert.Equal (6, GameManager.AA.Player.ActualHP);
		EngineLoop.Run (1.5f);
		Assert.False (agent.usingThugMask);

		// Put on again while on, it comes off 5 s after the second time, not the first.
		agent.SendMessage ("SetThugMask", 5);
		// The second SetThugMask comes 3 s after the first. At 6 s in, only 3 s after the second,
		// the mask is still on.
		EngineLoop.Run (3f);
		agent.SendMessage ("SetThugMask", 5);
		EngineLoop.Run (3f);
		Assert.True (agent.usingThugMask);
	}
}
