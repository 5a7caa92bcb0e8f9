using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// Enemies as a level lays them out: each under a parent of its own with its patrol points, on the
/// Enemy layer, its Animator on a child that receives the animation events, its weapon on another.
/// The agent (layer 10) stands at the origin's side facing +z unless turned.
/// </summary>
public class EnemyTests : GameTest
{
	AgentABehaviour agent;

	public EnemyTests ()
	{
		Scene ();
	}

	/// <summary>An empty level 0 with a fresh save; the agent in good health.</summary>
	static void Scene ()
	{
		EngineLoop.Reset ();
		GameManager.AA = new GameManager ();
		Launch ();
		GameManager.AA.ActualLevelID = 0;
		GameManager.AA.Player.ActualHP = 50;
		MissionAccomplished.playerKilled = false;
		new GameObject ("VFXManager");
	}

	/// <summary>The real agent at the start of a route 20 units ahead, as the tactic screen leaves it.</summary>
	void AgentAt (Vector3 pos, float yaw = 0)
	{
		agent = Agent (pos, yaw, pos, pos + new Vector3 (0, 0, 20));
	}

	static void Event (EnemyBehavoiur enemy, string name)
	{
		enemy.MyEventListener.ListenEvent (name);
		EngineLoop.Run (0.15f);
	}

	static float Value (Enemies type, string key)
	{
		return GameManager.AA.Levels [0].EnemyValues [type.ToString ()] [key];
	}

	// The shooting thug and the dog strike on their animation's "Attack" event and end their
	// turn on "End"; the agent facing them gets one attack.
	[Fact]
	public void EventDrivenEnemiesStrikeOnTheirAnimationEvents ()
	{
		foreach (Enemies type in new [] { Enemies.GenericThug, Enemies.Dog1 }) {
			Scene ();
			AgentAt (new Vector3 (3, 0, 3));
			EnemyBehavoiur enemy = Enemy (type, new Vector3 (3, 0, 7), 180);
			Play (0.5f);
			Assert.True (enemy.BattleAgent.MyTurn);
			Assert.Equal (agent.transform, enemy.Vision.Target);
			Event (enemy, "Attack");
			Assert.Equal (50 - (int)Value (type, "Attack1_Damage"), GameManager.AA.Player.ActualHP);
			Assert.False (Turn (agent));
			Event (enemy, "End");
			Assert.True (Turn (agent));
		}
	}

	// The heavy thug and the turret shoot as their turn's fight starts, the drone through its
	// weapon (Shoot(damage)); the turn passes after TurnDuration (the turret: 3 s).
	[Fact]
	public void TimedShootersFireAtTheTurnStartThenPassIt ()
	{
		foreach (Enemies type in new [] { Enemies.HeavyThug1, Enemies.Drone1, Enemies.Turret }) {
			Scene ();
			AgentAt (new Vector3 (3, 0, 3));
			EnemyBehavoiur enemy = Enemy (type, new Vector3 (3, 0, 7), 180);
			Play (0.1f);
			Assert.True (enemy.BattleAgent.MyTurn);
			Assert.Equal (50 - (int)Value (type, "Attack1_Damage"), GameManager.AA.Player.ActualHP);
			Play (type == Enemies.Turret ? 2.5f : BattleController.TurnDuration);
			Assert.False (Turn (agent));
			Play (1f);
			Assert.True (Turn (agent));
			Assert.Equal (50 - (int)Value (type, "Attack1_Damage"), GameManager.AA.Player.ActualHP);

			// With the agent's back to them they fire twice before passing the turn.
			Scene ();
			AgentAt (new Vector3 (3, 0, 3), 180);
			Enemy (type, new Vector3 (3, 0, 7), 180);
			Play (0.5f + (type == Enemies.Turret ? 3f : BattleController.TurnDuration));
			Assert.Equal (50 - 2 * (int)Value (type, "Attack1_Damage"), GameManager.AA.Player.ActualHP);
		}
	}

	// The heavy thug, the red dog and the assault drone, seen beyond their first range, rush
	// in and strike with their second attack at attackTime; the turn passes at endTime.
	[Fact]
	public void RushersCloseInAndStrikeWithTheirSecondAttack ()
	{
		foreach (Enemies type in new [] { Enemies.HeavyThug2, Enemies.Dog2, Enemies.Drone2 }) {
			Scene ();
			AgentAt (new Vector3 (3, 0, 3));
			EnemyBehavoiur enemy = Enemy (type, new Vector3 (3, 0, 7), 180, e => { Set (e, "attackTime", 0.5f); Set (e, "endTime", 1f); });
			Play (0.2f);
			Assert.Equal (EnemyState.Attack_2, enemy.State);
			Play (3f);
			float reach = type == Enemies.Drone2 ? 2 : 1;
			Assert.InRange (Vector3.Distance (enemy.transform.position, agent.transform.position), reach - 0.3f, reach);
			Assert.Equal (50 - (int)Value (type, "Attack2_Damage"), GameManager.AA.Player.ActualHP);
			Assert.True (Turn (agent));
		}
	}

	// The red dog and the assault drone, already within their first range, glow for
	// 1.5 s, then blow up: the agent takes their first attack and they die of the explosion,
	// counted once with their achievement; the drone's VFX hides it, the red dog's body flashes for
	// timeShowingEffect s.
	[Fact]
	public void DogAndDroneAlreadyCloseExplode ()
	{
		foreach (Enemies type in new [] { Enemies.Dog2, Enemies.Drone2 }) {
			Scene ();
			AgentAt (new Vector3 (3, 0, 3));
			GameObject body = new GameObject ("Body");
			body.AddComponent<MeshRenderer> ();
			Material glow = new Material ((Shader)null);
			glow.SetFloat ("_RimPower", 8);
			glow.SetFloat ("_Shininess", 1);
			Vector3 at = new Vector3 (3, 0, type == Enemies.Drone2 ? 5 : 4);
			EnemyBehavoiur enemy = Enemy (type, at, 180, e => {
				Set (e, "body", body);
				Set (e, "material", glow);
				e.character = type == Enemies.Dog2 ? Characters.Perro2 : Characters.Drone2;
			});
			if (type == Enemies.Drone2)
				Place<VFXManager> ("Drone2", v => v.properties = new List<VFXManager.props> {
					new VFXManager.props { prefabVFX = new GameObject ("Boom").transform, hideCharacter = true, weapons = new List<VFXManager.Weapons_Type> { VFXManager.Weapons_Type.Explosion } }
				}, GameObject.Find ("VFXManager").transform);
			body.transform.parent = enemy.transform;
			RedDogExplotion flash = body.AddComponent<RedDogExplotion> ();
			flash.enemy = enemy;
			flash.timeShowingEffect = 2;
			Play (1f);
			Assert.True (body.renderer.material.GetFloat ("_RimPower") < 8);
			Assert.Equal (50, GameManager.AA.Player.ActualHP);
			Play (1f);
			Assert.Equal (50 - (int)Value (type, "Attack1_Damage"), GameManager.AA.Player.ActualHP);
			Assert.Equal (0, enemy.Health);
			Assert.Equal ("Explosion", enemy.WhoHurtMe);
			Assert.Equal (1, GameManager.AA.KilledEnemies);
			Assert.True (GameManager.AA.Achievements [type == Enemies.Dog2 ? 35 : 36]);
			if (type == Enemies.Drone2) {
				Assert.False (enemy.gameObject.activeSelf);
				continue;
			}
			Assert.NotEqual (1, glow.GetFloat ("_Shininess"));
			Play (2.5f);
			Assert.Equal (1, glow.GetFloat ("_Shininess"));
		}
	}

	/// <summary>The path points (by index) the enemy stands on, in the order it reaches them.</summary>
	static List<int> Walk (EnemyBehavoiur enemy, Vector3[] points, float seconds)
	{
		List<int> visited = new List<int> ();
		GamePlayManager.InGameScreen = InGameScreens.Game;
		for (float t = 0; t < seconds; t += 0.05f) {
			EngineLoop.Frame (0.05f);
			int i = Array.FindIndex (points, p => Vector3.Distance (p, enemy.transform.position) < 0.15f);
			if (i != -1 && (visited.Count == 0 || visited [visited.Count - 1] != i))
				visited.Add (i);
		}
		return visited;
	}

	// A patrol walks its points once, in a loop, or back and forth.
	[Fact]
	public void PatrolWalksItsPointsOnceLoopOrPingPong ()
	{
		Vector3[] points = { new Vector3 (5, 0, 5), new Vector3 (5, 0, 7), new Vector3 (7, 0, 7) };
		var orders = new Dictionary<WrapType, int[]> {
			{ WrapType.ONCE, new [] { 0, 1, 2 } },
			{ WrapType.LOOP, new [] { 0, 1, 2, 0, 1, 2 } },
			{ WrapType.PING_PONG, new [] { 0, 1, 2, 1, 0, 1, 2 } }
		};
		foreach (var order in orders) {
			Scene ();
			EnemyBehavoiur thug = Enemy (Enemies.GenericThug, points [0], 0, null, order.Key, points);
			Assert.Equal (order.Value, Walk (thug, points, 7f));
		}
	}

	// The agent's bacon bomb makes a thug that saw it ignore it and shuttle fast over 2
	// units for the bomb's "Funcion" seconds, then the thug goes on with its patrol.
	[Fact]
	public void BaconBombMakesThePatrolShuttleThenResume ()
	{
		Vector3[] points = { new Vector3 (5, 0, 5), new Vector3 (5, 0, 15) };
		EnemyBehavoiur thug = Enemy (Enemies.GenericThug, points [0], 0,
			e => e.gameObject.AddComponent<SelectWeaponToAttack_CircularButtonList> ().ActualSelected = 6, WrapType.LOOP, points);
		AgentAt (new Vector3 (5, 0, 10), 180);
		Play (0.5f);
		Assert.Same (agent.transform, thug.Vision.Target);
		Vector3 start = thug.transform.position;
		// The thug's turn passes; the agent's fight throws the bacon bomb at it.
		Event (thug, "End");
		agent.GetComponentInChildren<EventListener> ().ListenEvent ("Attack");
		Play (0.2f);
		Assert.True (thug.UnderBombeffect);
		float far = 0;
		for (int i = 0; i < 40; i++) {
			Play (0.05f);
			far = Mathf.Max (far, Mathf.Abs (thug.transform.position.z - start.z));
		}
		Assert.InRange (far, 1.8f, 2.2f);
		Play (1.5f);
		Assert.False (thug.UnderBombeffect);
		// With the agent gone on its way, the thug walks its patrol again.
		UnityEngine.Object.Destroy (agent.gameObject);
		Assert.Equal (new [] { 0, 1 }, Walk (thug, points, 10f));
	}

	// An enemy with another's back 2 units ahead waits until the way is clear.
	[Fact]
	public void PatrolWaitsForAnEnemyAhead ()
	{
		Vector3[] points = { new Vector3 (5, 0, 5), new Vector3 (5, 0, 15) };
		EnemyBehavoiur walker = Enemy (Enemies.GenericThug, points [0], 0, null, WrapType.LOOP, points);
		EnemyBehavoiur ahead = Enemy (Enemies.HeavyThug1, new Vector3 (5, 0, 8), 0);
		Play (4f);
		Assert.True (walker.Vision.WaitingEnemy);
		Assert.InRange (walker.transform.position.z, 5.4f, 6.6f);
		ahead.transform.position = new Vector3 (20, 0, 8);
		Play (4f);
		Assert.True (walker.transform.position.z > 9);
	}

	// A pistol hit shows the health bar; the knife kill plays the knife death and its sound,
	// counts the kill and the score, spawns the enemy's VFX, takes the body out of vision, and
	// destroys the enemy's parent 4 s later, which takes the VFX back.
	[Fact]
	public void KilledEnemyDiesByTheWeaponIsCountedAndRemoved ()
	{
		Camera cam = new GameObject ("Camera").AddComponent<Camera> ();
		cam.tag = "MainCamera";
		Place<VFXManager> ("GenericThug", v => v.properties = new List<VFXManager.props> {
			new VFXManager.props { prefabVFX = new GameObject ("Blood").transform, weapons = new List<VFXManager.Weapons_Type> { VFXManager.Weapons_Type.ThrowingKnife } }
		}, GameObject.Find ("VFXManager").transform);
		GameObject bar = new GameObject ("Bar");
		bar.AddComponent<MeshRenderer> ();
		AudioClip knifeHit = new AudioClip ("Hitted_ThrowingKnife", 1);
		EnemyBehavoiur thug = Enemy (Enemies.GenericThug, new Vector3 (5, 0, 5), 0, e => {
			e.GetComponent<CharacterAudioManager> ().audioClips = new [] { new AudioClips { poolName = "Hitted_ThrowingKnife", clips = new [] { knifeHit } } };
			e.gameObject.AddComponent<EnemiesAnimatorController> ().animator = e.transform.Find ("Anim").GetComponent<Animator> ();
			e.gameObject.AddComponent<CharacterVisualHealth> ().healthBar = bar;
			e.GetComponent<CharacterVisualHealth> ().timer = 1;
		});
		GameObject root = thug.transform.parent.gameObject;
		PlayerWeaponManager weapons = Place<PlayerWeaponManager> ("WeaponsManager");
		Play (0.2f);
		Assert.False (bar.activeSelf);

		weapons.Shoot (thug.transform, 0);
		Play (0.1f);
		Assert.True (bar.activeSelf);
		Assert.Equal (1f / 3 * 0.5f, bar.renderer.material.GetTextureOffset ("_MainTex").x, 3);

		weapons.Shoot (thug.transform, 1);
		Assert.Contains (knifeHit, thug.audio.played);
		GameObject blood = GameObject.Find ("Blood(Clone)");
		Assert.True (blood.activeSelf);
		Play (0.1f);
		Assert.True (thug.GetComponentInChildren<Animator> ().GetBool ("DieKnife"));
		Assert.False (bar.activeSelf);
		Assert.Equal (1, GameManager.AA.KilledEnemies);
		Assert.Equal (1, GameManager.AA.KnifeKill);
		Assert.Equal (100, GameScore.score);
		Assert.Equal (0, thug.gameObject.layer);
		Assert.False (thug.collider.enabled);
		Play (3.5f);
		Assert.True (root);
		Play (1f);
		Assert.False (root);
		Assert.False (blood.activeSelf);
		Assert.Equal (1, GameManager.AA.KilledEnemies);

		// A turret killed where no VFX hides it is counted once, and a hit on the body adds nothing.
		EnemyBehavoiur turret = Enemy (Enemies.Turret, new Vector3 (-5, 0, 5), 0);
		root = turret.transform.parent.gameObject;
		Play (0.1f);
		turret.SendMessage ("ApplyDamage", 10);
		Play (0.1f);
		turret.SendMessage ("ApplyDamage", 10);
		Play (0.1f);
		Assert.Equal (2, GameManager.AA.KilledEnemies);
		Play (4f);
		Assert.False (root);
	}

	// The electric floor hurts the agent standing on it; hacked (_Time > 0) it hurts the enemy
	// on it instead, electrocuting it, and sets achievement 14.
	[Fact]
	public void ElectricFloorHurtsTheAgentOrWhileHackedTheEnemy ()
	{
		AgentAt (new Vector3 (0, 0, 0), 90);
		EnemyBehavoiur thug = Enemy (Enemies.GenericThug, new Vector3 (10, 0, 10), 0);
		int mask = (1 << 8) | (1 << 10);
		DanioPisoElectrico underAgent = Place<DanioPisoElectrico> ("Floor", f => f.mask = mask);
		DanioPisoElectrico underThug = Place<DanioPisoElectrico> ("Floor", f => { f.mask = mask; f._Time = 5; });
		underThug.transform.position = thug.transform.position;
		Play (0.3f);
		Assert.Equal (50 - 16, GameManager.AA.Player.ActualHP);
		Assert.Equal (0, thug.Health);
		Assert.Equal ("PisoElectrico", thug.WhoHurtMe);
		Assert.True (GameManager.AA.Achievements [14]);

		underThug._Time = 0;
		underAgent._Time = 5;
		Play (4f);
		Assert.Equal (50 - 16, GameManager.AA.Player.ActualHP);
	}

	// Rules: garrote death comes first, then the bacon bomb's effect, then death, then waiting;
	// a seen target gives the first attack within Attack1_Range, the second within Attack2_Range
	// (the assault drone reaching one unit further), else follow.
	[Fact]
	public void StatePriorityAndRanges ()
	{
		AgentAt (new Vector3 (3, 0, 3));
		EnemyBehavoiur drone = Enemy (Enemies.Drone2, new Vector3 (3, 0, 8), 180);
		Play (0.05f);
		drone.transform.position = new Vector3 (3, 0, 9.5f);
		Assert.Equal (EnemyState.Follow, drone.GetActualState ());
		drone.transform.position = new Vector3 (3, 0, 8.9f);
		Assert.Equal (EnemyState.Attack_2, drone.GetActualState ());
		drone.transform.position = new Vector3 (3, 0, 5);
		Assert.Equal (EnemyState.Attack_1, drone.GetActualState ());
		drone.transform.position = new Vector3 (3, 0, 8.9f);
		drone.Vision.WaitingEnemy = true;
		Assert.Equal (EnemyState.Attack_1, drone.GetActualState ());
		drone.Health = 0;
		Assert.Equal (EnemyState.Die, drone.GetActualState ());
		drone.UnderBombeffect = true;
		Assert.Equal (EnemyState.Patrol, drone.GetActualState ());
		drone.DeathGarrote = true;
		Assert.Equal (EnemyState.DieGarrote, drone.GetActualState ());
	}

	// Rule: an agent with its back to the enemy takes two attacks before the turn passes.
	[Fact]
	public void TwoAttacksWhenTheTargetsBackIsTurned ()
	{
		AgentAt (new Vector3 (3, 0, 3), 180);
		EnemyBehavoiur thug = Enemy (Enemies.GenericThug, new Vector3 (3, 0, 7), 180);
		Play (0.5f);
		Event (thug, "Attack");
		Event (thug, "End");
		Assert.False (Turn (agent));
		Event (thug, "Attack");
		Event (thug, "End");
		Assert.True (Turn (agent));
		Assert.Equal (50 - 2, GameManager.AA.Player.ActualHP);
	}
}
