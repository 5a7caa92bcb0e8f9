using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is static state: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty scene, empty prefs and a fresh save object, at time zero.
/// </summary>
public abstract class GameTest
{
	protected GameTest ()
	{
		EngineLoop.Reset ();
		PlayerPrefs.path = Path.Combine (Path.GetTempPath (), "game-tests-" + Environment.ProcessId + ".xml");
		PlayerPrefs.DeleteAll ();
		GameManager.AA = new GameManager ();
		Application.loadedLevelName = "";
		GamePlayManager.InGameScreen = InGameScreens.Tactic;
		// The mission flags are static, as in the game: leave them as a fresh level finds them.
		MissionAccomplished.assassinationAccomplished = MissionAccomplished.demolitionAccomplished = false;
		MissionAccomplished.timeFinished = MissionAccomplished.playerKilled = false;
		MissionAccomplished.showWinWindow = MissionAccomplished.showLoseWindow = false;
		Timer.stopTime = false;
		TutorialManager.isDialog = TutorialManager.isObjective = false;
		GamePlayManager.armingBomb = null;
	}

	/// <summary>As a scene load does: the object is built inactive, its Inspector fields set, then activated.</summary>
	protected static T Place<T> (string name, Action<T> inspector = null, Transform parent = null) where T : MonoBehaviour
	{
		GameObject go = new GameObject (name);
		go.SetActive (false);
		if (parent != null)
			go.transform.parent = parent;
		T script = go.AddComponent<T> ();
		if (inspector != null)
			inspector (script);
		go.SetActive (true);
		return script;
	}

	/// <summary>The logo scene's GameSetup, as the example lays it out: builds or loads the save.</summary>
	protected static GameSetup Launch (bool deleteData = false)
	{
		return Place<GameSetup> ("GameSetup", s => {
			s.player = new Player ();
			s.achievements = 48;
			s.MagnifiCENTS = 500;
			s.DeleteData = deleteData;
		});
	}

	/// <summary>A relaunch: the save object is dropped and the prefs file is read again.</summary>
	protected static void Relaunch ()
	{
		EngineLoop.Reset ();
		GameManager.AA = new GameManager ();
		PlayerPrefs.path = PlayerPrefs.path;
	}

	/// <summary>An NGUI click on the button.</summary>
	protected static void Click (GameObject button)
	{
		button.SendMessage ("OnClick");
	}

	protected static void Click (Component button)
	{
		Click (button.gameObject);
	}

	/// <summary>
	/// The level's in-game GUI with its play, run and stop buttons, placed on first use and started
	/// by an instant frame, as the level's first frame starts it before the player can click.
	/// </summary>
	protected static GUIManager Gui ()
	{
		GUIManager gui = UnityEngine.Object.FindObjectOfType<GUIManager> ();
		if (gui == null) {
			gui = Place<GUIManager> ("GUI", g => {
				g.tag = "GUI";
				g.playButton = new GameObject ("Play");
				g.runButton = new GameObject ("Run");
				g.stopButton = new GameObject ("Stop");
			});
			EngineLoop.Frame (0f);
		}
		return gui;
	}

	/// <summary>The GUI's play button clicked, then the game screen played on for the seconds.</summary>
	protected static void Play (float seconds)
	{
		Click (Gui ().playButton);
		EngineLoop.Run (seconds);
	}

	/// <summary>Whether it is the character's turn in the fight.</summary>
	protected static bool Turn (Component character)
	{
		return character.GetComponent<Battle_Agent> ().MyTurn;
	}

	// Characters as a level lays them out: a body from the floor to head height on their layer
	// (the agent 10, enemies 8), each seeing the other's layer, the Animator on a child "Anim"
	// that receives the animation events.

	protected static void Body (GameObject character, int layer)
	{
		character.layer = layer;
		BoxCollider body = character.AddComponent<BoxCollider> ();
		body.center = Vector3.up;
		body.size = new Vector3 (1, 2, 1);
	}

	/// <summary>The real agent at the start of its route, as the tactic screen leaves it, the pistol in its weapons.</summary>
	protected static AgentABehaviour Agent (Vector3 position, float yaw, params Vector3[] route)
	{
		PlayerWeaponManager weapons = Place<PlayerWeaponManager> ("WeaponsManager");
		Place<Base_Weapon> ("Pistol", w => w.WeaponName = VFXManager.Weapons_Type.Pistol, weapons.transform);
		GameObject path = new GameObject ("Path");
		path.SetActive (false);
		foreach (Vector3 p in route) {
			GameObject point = new GameObject ("Point");
			point.transform.parent = path.transform;
			point.transform.position = p;
			point.AddComponent<PathPoint> ();
		}
		path.AddComponent<PathManager> ();
		path.SetActive (true);

		GameObject agent = new GameObject ("AgentA");
		agent.SetActive (false);
		agent.tag = "Player";
		Body (agent, 10);
		agent.transform.position = position;
		agent.transform.rotation = Quaternion.Euler (0, yaw, 0);
		agent.AddComponent<Battle_Agent> ();
		agent.AddComponent<VisionAgent> ().toViewMask = 1 << 8;
		agent.AddComponent<PathFollower> ();
		agent.AddComponent<ThrowingProjectile> ();
		Animator animator = new GameObject ("Anim").AddComponent<Animator> ();
		animator.transform.parent = agent.transform;
		agent.AddComponent<PlayerAnimation> ().animator = animator;
		AgentABehaviour a = agent.AddComponent<AgentABehaviour> ();
		a.animator = animator;
		a.thugMask = new GameObject ("ThugMask");
		a.bodyArmor = new GameObject ("BodyArmor");
		a.rayban = new GameObject ("Rayban");
		agent.SetActive (true);
		return a;
	}

	static readonly Dictionary<Enemies, Type> kinds = new Dictionary<Enemies, Type> {
		{ Enemies.GenericThug, typeof (GenericThugBehaviour) }, { Enemies.HeavyThug1, typeof (HeavyThug1Behaviour) },
		{ Enemies.HeavyThug2, typeof (HeavyThug2Behaviour) }, { Enemies.Dog1, typeof (Dog1Behaviour) },
		{ Enemies.Dog2, typeof (Dog2Behaviour) }, { Enemies.Drone1, typeof (Drone1Behaviour) },
		{ Enemies.Drone2, typeof (Drone2Behaviour) }, { Enemies.Turret, typeof (TurretBehaviour) }
	};

	/// <summary>
	/// An enemy of the type under a parent of its own with its patrol points (by default where it
	/// stands), its pistol on a child; the inspector sets its fields (attackTime, endTime, body, ...).
	/// </summary>
	protected static EnemyBehavoiur Enemy (Enemies type, Vector3 position, float yaw, Action<EnemyBehavoiur> inspector = null, WrapType wrap = WrapType.LOOP, params Vector3[] points)
	{
		GameObject root = new GameObject (type + "Root");
		GameObject go = new GameObject (type.ToString ());
		go.SetActive (false);
		go.transform.parent = root.transform;
		go.tag = "Enemy";
		Body (go, 8);
		go.transform.position = position;
		go.transform.rotation = Quaternion.Euler (0, yaw, 0);
		go.AddComponent<AudioSource> ();
		go.AddComponent<CharacterAudioManager> ();
		go.AddComponent<Battle_Agent> ();
		go.AddComponent<VisionAgent> ().toViewMask = 1 << 10;
		GameObject path = new GameObject ("Path");
		path.transform.parent = root.transform;
		foreach (Vector3 p in points.Length > 0 ? points : new [] { position }) {
			GameObject point = new GameObject ("Point");
			point.transform.parent = path.transform;
			point.transform.position = p;
		}
		LocalPathFollower follower = go.AddComponent<LocalPathFollower> ();
		follower.PathPointsParent = path.transform;
		follower.wrapMode = wrap;
		new GameObject ("Anim").AddComponent<Animator> ().transform.parent = go.transform;
		GameObject gun = new GameObject ("Pistola");
		gun.transform.parent = go.transform;
		gun.transform.localPosition = new Vector3 (0, 1, 0.5f);
		gun.AddComponent<Base_Weapon> ().ShootPoint = gun.transform;
		gun.AddComponent<WeaponManager> ();
		EnemyBehavoiur enemy = (EnemyBehavoiur)go.AddComponent (kinds [type]);
		enemy.EnemyType = type;
		Set (enemy, "weapon", gun.transform);
		if (inspector != null)
			inspector (enemy);
		go.SetActive (true);
		return enemy;
	}

	/// <summary>An Inspector field of the enemy's own type, by name (left alone if the type has none).</summary>
	protected static void Set (EnemyBehavoiur enemy, string field, object value)
	{
		var f = enemy.GetType ().GetField (field);
		if (f != null)
			f.SetValue (enemy, value);
	}
}
