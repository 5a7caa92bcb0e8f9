/*
 * Holds the state and rules shared by every enemy type. These are its stats, read from the current
 * level's GameManager.AA table under the key EnemyName, its vision, battle and path components,
 * and the turn and fight flags that subclasses drive. Each frame a subclass calls GetActualState,
 * which ranks death, bomb effect, waiting, range checks and distance into one EnemyState. It then
 * calls UpdateActions, which turns that state into EnemyStateToAnimation, the Rush flag and
 * path-follower changes. ApplyDamage sets the Die state, and UpdateActions then starts Die, which
 * scores the kill once and destroys the parent object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EnemyBehavoiur : MonoBehaviour
{
	#region Variables
	/// <summary>
	/// Start sets EnemyName from this value's enum name, and EnemyName is the key into every level
	/// value table.
	/// </summary>
	[SerializeField]
	private Enemies enemyType;

	public Characters character;

	[SerializeField]
	private float health = 10;

	private string enemyName = "Enemy";

	[SerializeField]
	private VisionAgent vision;

	[SerializeField]
	private Battle_Agent battleAgent;

	[SerializeField]
	private LocalPathFollower pathFollower;

	[HideInInspector]
	public EnemyState state;

	[HideInInspector]
	public EnemyStateToAnimation enemyStateToAnimation;

	/// <summary>
	/// Name of the last weapon or cause that hurt this enemy. It picks the death animation and the
	/// hit sound, and it drives the Garrote and knife kill counters.
	/// </summary>
	private string whoHurtMe = string.Empty;
	/// <summary>
	/// Actions left on the current battle turn. Subclasses set it to 1 or 2 and pass the turn once
	/// it is 1 at the end of an action.
	/// </summary>
	private int turns = 0;
	private bool fighting = false;
	private EventListener eventListener;
	private bool atackDone = false;
	private bool rotating = false;
	private bool atack = false;
	private bool underBombeffect = false;

	/// <summary>
	/// Once this is true, GetActualState returns DieGarrote ahead of every other check.
	/// </summary>
	private bool deathGarrote = false;

	// fight
	private Animator animator;
	private bool rush = false;
	private bool _ApplyRushDamage = false;
	public CharacterAudioManager audioManager;
	#endregion
	/// <summary>
	/// Weapon id passed to ScoreKiller and to one achievement check; only GetWeaponID writes it.
	/// </summary>
	int weaponID;
	public Enemies EnemyType
	{
		get { return enemyType; }
		set { enemyType = value; }
	}

	public float Health
	{
		// Reading clamps the stored value to zero or more and writes it back. For example, when 5
		// health takes 8 damage the setter stores -3, and the next read returns 0.
		get
		{
			health = Mathf.Clamp(health, 0, Mathf.Infinity);
			return health;
		}

		set { health = value; }
	}

	public string EnemyName
	{
		get { return enemyName; }
		set { enemyName = value; }
	}


	public VisionAgent Vision
	{
		get { return vision; }
		set { vision = value; }
	}

	public Battle_Agent BattleAgent
	{
		get { return battleAgent; }
		set { battleAgent = value; }
	}

	public LocalPathFollower PathFollower
	{
		get { return pathFollower; }
		set { pathFollower = value; }
	}

	public EnemyState State
	{
		get { return state; }
		set { state = value; }
	}

	public EnemyStateToAnimation EnemyStateToAnimation
	{
		get { return enemyStateToAnimation; }
		set { enemyStateToAnimation = value; }
	}

	public int Turns
	{
		get { return turns; }
		set { turns = value; }
	}

	public bool Fighting
	{
		get { return fighting; }
		set { fighting = value; }
	}

	public EventListener MyEventListener
	{
		get { return eventListener; }
		set { eventListener = value; }
	}

	public bool AtackDone
	{
		get { return atackDone; }
		set { atackDone = value; }
	}

	public bool Attack
	{
		get { return atack; }
		set { atack = value; }
	}

	public bool Rotating
	{
		get { return rotating; }
		set { rotating = value; }
	}

	public bool UnderBombeffect
	{
		get { return underBombeffect; }
		set { underBombeffect = value; }
	}

	public bool DeathGarrote
	{
		get { return deathGarrote; }
		set { deathGarrote = value; }
	}

	#region Main Functions

	public void DieGarrote()
	{
		deathGarrote = true;
		pathFollower.enabled = false;
		state = EnemyState.DieGarrote;
		audioManager.Play2D("Garrote");
	}

	// Use this for initialization
	void Start()
	{
		// Turrets are not added to GameScore's enemy count.
		if (enemyType != Enemies.Turret)
		{
			GameScore.Instance.Enemies.Add(1);
		}
		audioManager = GetComponent<CharacterAudioManager>();
		if(!audioManager)
		{
			Debug.LogError("No audio manager available: " + gameObject.name);
		}
		// Adds the weapon selection component if it is missing. It also adds an EventListener on
		// the animator's object, which subclasses read through MyEventListener.
		if (!GetComponent<SelectWeaponToAttack_CircularButtonList>())
		{
			gameObject.AddComponent<SelectWeaponToAttack_CircularButtonList>();
		}
		animator = GetComponentInChildren<Animator>();

		if (animator)
		{
			if (!animator.gameObject.GetComponent<EventListener>())
			{
				animator.gameObject.AddComponent<EventListener> ();
			}

			eventListener = animator.gameObject.GetComponent<EventListener>();
		}

		// These replace any references set in the inspector with components found on this object.
		Vision = GetComponent<VisionAgent> ();
		BattleAgent = GetComponent<Battle_Agent> ();
		PathFollower = GetComponent<LocalPathFollower> ();
		enemyName = enemyType.ToString ();

		if (pathFollower)
		{
			pathFollower.Speed = GameManager.AA.Levels [GameManager.AA.ActualLevelID].EnemyValues [EnemyName] ["Speed"];
		}

		Health = GameManager.AA.Levels [GameManager.AA.ActualLevelID].EnemyValues [EnemyName] ["HP"];

		// Uses Attack2_Range when the table has it, else Attack1_Range. The int cast drops any
		// fraction, so 4.7 becomes 4, and 4.1 after the margin below.
		if (GameManager.AA.Levels [GameManager.AA.ActualLevelID].EnemyValues [EnemyName].ContainsKey("Attack2_Range"))
		{
			Vision.VisionRange = (int)GameManager.AA.Levels [GameManager.AA.ActualLevelID].EnemyValues [EnemyName] ["Attack2_Range"];
		}
		else
		{
			Vision.VisionRange = (int)GameManager.AA.Levels [GameManager.AA.ActualLevelID].EnemyValues [EnemyName] ["Attack1_Range"];
		}

		Vision.VisionRange += 0.1f;
	}

	public EnemyState GetActualState()
	{
		// Returns the first condition that holds, in this order: garrote death, bomb effect, no
		// health, waiting states, CheckRange, then target distance; with none of them the state is
		// Patrol. Some branches also set the animation state or turn off the path follower.
		if (deathGarrote)
		{
			return EnemyState.DieGarrote;
		}
		
		if (underBombeffect)
		{
			EnemyStateToAnimation = EnemyStateToAnimation.Patrol;
			return EnemyState.Patrol;
		}
		
		if (health <= 0)
		{
			return EnemyState.Die;
		}
		
		// Waiting, WaitingEnemy or a killed player stop the enemy in place under Attack_1.
		if (Vision.Waiting ||
		    Vision.WaitingEnemy ||
		    MissionAccomplished.playerKilled)
		{
			PathFollower.enabled = false;
			return EnemyState.Attack_1;
		}

		if (Vision.CheckRange)
		{
			return EnemyState.Follow;
		}

		if (vision.Target)
		{
			if (enemyType == Enemies.AssassinationTarget)
			{
				enemyStateToAnimation = EnemyStateToAnimation.Combat;
				return EnemyState.Attack_1;
			}

			// Distance is measured flat, with both points at height 1. A Drone2 gets 1 unit off,
			// so at 3.5 units with Attack1_Range 3 it counts as 2.5 and enters Attack_1.
			var distanceToTarget = Vector3.Distance(new Vector3(transform.position.x, 1, transform.position.z), new Vector3(vision.Target.position.x, 1, vision.Target.position.z));

			if (EnemyType == Enemies.Drone2)
			{
				distanceToTarget -= 1;
			}

			// Attack1_Range is checked first, so a distance inside both ranges gives Attack_1.
			// Types without Attack2_Range follow until they are inside Attack1_Range.
			if (distanceToTarget <= GameManager.AA.Levels[GameManager.AA.ActualLevelID].EnemyValues[EnemyName]["Attack1_Range"])
			{
				return EnemyState.Attack_1;
			}
			else if (GameManager.AA.Levels[GameManager.AA.ActualLevelID].EnemyValues[EnemyName].ContainsKey("Attack2_Range"))
			{
				if (distanceToTarget <= GameManager.AA.Levels[GameManager.AA.ActualLevelID].EnemyValues[EnemyName]["Attack2_Range"])
				{
					return EnemyState.Attack_2;
				}
				else
				{
					return EnemyState.Follow;
				}
			}
			else
			{
				return EnemyState.Follow;
			}
		}

		return EnemyState.Patrol;
	}

	public bool Rush
	{
		get { return rush; }
		set { rush = value; }
	}

	public bool ApplyRushDamage
	{
		get { return _ApplyRushDamage; }
		set { _ApplyRushDamage = value; }
	}


	public void UpdateActions()
	{

		// Turns the current State into the animation state, the Rush flag and movement, unless a
		// tutorial dialog or a bomb effect overrides it. Subclasses call it right after
		// GetActualState, so it sees the State of the same frame.
		if (TutorialManager.isDialog)
		{
			EnemyStateToAnimation = EnemyStateToAnimation.Combat;
			return;
		}

		if (underBombeffect)
		{
			EnemyStateToAnimation = EnemyStateToAnimation.Patrol;
			return;
		}

		switch (State)
		{
			case EnemyState.Patrol:

				EnemyStateToAnimation = EnemyStateToAnimation.Patrol;
				break;
			case EnemyState.PatrolRotating:

				EnemyStateToAnimation = EnemyStateToAnimation.Combat;
				break;
			case EnemyState.Attack_1:
				if (enemyType == Enemies.AssassinationTarget)
				{
					EnemyStateToAnimation = EnemyStateToAnimation.Combat;
					break;
				}
                    // No type rushes inside Attack_1, which is what sends a Drone2 into its
                    // explosion instead of a charge.
                    Rush = false;
				if (Attack)
				{
					// The four melee types show Rush while a rush strike is pending and Melee
					// otherwise; all other types show Shoot.
					if (EnemyType == Enemies.AssassinThug ||
					    EnemyType == Enemies.Dog2 ||
					    EnemyType == Enemies.Drone2 ||
					    EnemyType == Enemies.HeavyThug2)
					{
						if (ApplyRushDamage)
						{
							EnemyStateToAnimation = EnemyStateToAnimation.Rush;
						}
						else
						{
							EnemyStateToAnimation = EnemyStateToAnimation.Melee;
						}
					}
					else
					{
						EnemyStateToAnimation = EnemyStateToAnimation.Shoot;
					}
                    Rush = false;
				}
                else if (EnemyType != Enemies.AssassinThug)
				{
					EnemyStateToAnimation = EnemyStateToAnimation.Combat;
                    Rush = false;
				}
                
				break;
			case EnemyState.Attack_2:

				// For the four melee types, Attack_2 is rush range: they set Rush and show Alert
				// while fighting. Every other type holds in Combat.
				if (EnemyType == Enemies.AssassinThug ||
				    EnemyType == Enemies.Dog2 ||
				    EnemyType == Enemies.Drone2 ||
				    EnemyType == Enemies.HeavyThug2)
				{
					if (Fighting)
					{
						EnemyStateToAnimation = EnemyStateToAnimation.Alert;
					}
					else
					{
						EnemyStateToAnimation = EnemyStateToAnimation.Combat;
					}
					Rush = true;
				}
				else
				{
					EnemyStateToAnimation = EnemyStateToAnimation.Combat;
					Rush = false;
				}

				if (PathFollower)
				{
					PathFollower.enabled = false;
				}

				break;
			case EnemyState.Follow:

				// On its turn the enemy walks straight ahead at path speed with the path follower
				// off, while subclasses keep turning it toward the target.
				if (BattleAgent.MyTurn)
				{
					EnemyStateToAnimation = EnemyStateToAnimation.Alert;
                    transform.Translate(Vector3.forward * Time.deltaTime*PathFollower.Speed);
					PathFollower.enabled = false;
				}
				else if(Vision.CheckRange)
				{
					EnemyStateToAnimation = EnemyStateToAnimation.Alert;
				}
				else
				{
					EnemyStateToAnimation = EnemyStateToAnimation.Patrol;
				}

				break;
			case EnemyState.Die:

				// Picks a death animation from whoHurtMe; any name not listed here, including the
				// empty one, gets DieProyectil.
				switch (whoHurtMe)
				{
					case "Pistol":
						EnemyStateToAnimation = EnemyStateToAnimation.DieProyectil;
						break;
					case "ThrowingKnife":
						EnemyStateToAnimation = EnemyStateToAnimation.DieKnife;
						break;
					case "AssaultRifle":
						EnemyStateToAnimation = EnemyStateToAnimation.DieProyectil;
						break;
					case "RPG":
						EnemyStateToAnimation = EnemyStateToAnimation.DieProyectil;
						break;
					case "Garrote":
						EnemyStateToAnimation = EnemyStateToAnimation.DieGarrote;
						break;
					case "StunGrenade":
						EnemyStateToAnimation = EnemyStateToAnimation.DieExplosion;
						break;
					case "BaconBomb":
						EnemyStateToAnimation = EnemyStateToAnimation.DieExplosion;
						break;
					case "HackGrenade":
						EnemyStateToAnimation = EnemyStateToAnimation.DieExplosion;
						break;
					case "ProximityMine":
						EnemyStateToAnimation = EnemyStateToAnimation.DieExplosion;
						break;
					// Personas
					case "ThugMask":
						EnemyStateToAnimation = EnemyStateToAnimation.DieProyectil;
						break;
					case "PisoElectrico":
						EnemyStateToAnimation = EnemyStateToAnimation.DieElectrocution;
						break;
					default:
						EnemyStateToAnimation = EnemyStateToAnimation.DieProyectil;
						break;
				}
				// This runs on every frame spent in Die. Die sets layer 0 before its first yield,
				// so each later start exits at once.
				StartCoroutine(Die());
				break;
			case EnemyState.DieGarrote:
				EnemyStateToAnimation = EnemyStateToAnimation.DieGarrote;
				StartCoroutine(Die());
				break;
			default:
				break;
		}
	}

	void GetWeaponID(int _weapon)
	{
		weaponID = _weapon;
	}

	/// <summary>
	/// Scores the death, waits 3 seconds, then destroys the parent object after 5 more seconds for
	/// a garrote death or 1 second for any other. It needs transform.parent to be set.
	/// </summary>
	IEnumerator Die()
	{
		// Validar que solo se ejecute la primera vez que ha sido matado
		if (gameObject.layer == 0)
		{
			yield break;
		}
		else
		{
			GameManager.AA.KilledEnemies++;

			if (this.character == Characters.Perro1 || this.character == Characters.Perro2) { GameManager.AA.Achievements[35] = true;}
            if (this.character == Characters.Drone1 || this.character == Characters.Drone2) { GameManager.AA.Achievements[36] = true;}
			// Some achievements also need the level id in a range, such as 5 to 8 for HeavyThug2
			// and 1 to 4 for HeavyThug1.
			if (this.character == Characters.HeavyThug2 && GameManager.AA.ActualLevelID > 4 && GameManager.AA.ActualLevelID <= 8) { GameManager.AA.Achievements[37] = true;}
			if (this.character == Characters.HeavyThug1 && GameManager.AA.ActualLevelID > 0 && GameManager.AA.ActualLevelID <= 4) { GameManager.AA.Achievements[38] = true;}
			if (this.character == Characters.AssassinThugLev1 && GameManager.AA.ActualLevelID > 4 && GameManager.AA.ActualLevelID <= 8) { GameManager.AA.Achievements[40] = true;}
            if (this.character == Characters.AssassinThugLev1 && 3 == weaponID) { GameManager.AA.Achievements[41] = true;}

            // The kill counters stay on GameManager.AA. Reaching 15 garrote or knife kills unlocks
            // an achievement, and the check repeats on every death.
            if (whoHurtMe == "Garrote") { GameManager.AA.GarroteKill++; }
            if (GameManager.AA.GarroteKill >= 15) { GameManager.AA.Achievements[42] = true; }
            if (whoHurtMe == "ThrowingKnife") { GameManager.AA.KnifeKill++; }
            if (GameManager.AA.KnifeKill >= 15) { GameManager.AA.Achievements[46] = true; }

			GameScore.Instance.ScoreKiller ((int)character, weaponID);

			// Layer 0 marks this enemy as counted. The collider and the path follower are switched
			// off so the body no longer blocks or moves.
			gameObject.layer = 0;
			collider.enabled = false;
			pathFollower.enabled = false;
		}

		float _length = 3;

		while (_length > 0f)
		{
			_length -= Time.deltaTime;
			yield return null;
		}

		float destroyTime;
		if (EnemyStateToAnimation == EnemyStateToAnimation.DieGarrote)
		{
			destroyTime = 5;
		}
		else
		{
			destroyTime = 1;
		}

		Destroy(transform.parent.gameObject,destroyTime);

        // Stops any other coroutine still running on this component, such as a pending
        // IgnorePlayer or RunAway.
        StopAllCoroutines();
	}
	#endregion

	#region OtherMethosds
	public void IgnorePlayer(float timer)
	{
		StartCoroutine(_IgnorePlayer(timer));
	}

	IEnumerator _IgnorePlayer(float timer)
	{
		// Each frame for timer seconds, or until something else clears Vision.Ignoring, this drops
		// the target and lets the enemy walk its path.
		Vision.Ignoring = true;

		while (timer > 0 && Vision.Ignoring)
		{
			timer -= Time.deltaTime;
			PathFollower.enabled = true;
			Vision.Target = null;
			yield return null;
		}

		Vision.Ignoring = false;
	}

	public void RunAway(float timer)
	{
		StartCoroutine(_RunAway(timer));
	}

	IEnumerator _RunAway(float timer)
	{
		// Waiting makes GetActualState return Attack_1. Each frame the path follower is kept off
		// and the target is cleared, until the time runs out or something else clears Waiting.
		Vision.Waiting = true;

		while (timer > 0 && Vision.Waiting)
		{
			timer -= Time.deltaTime;
			PathFollower.enabled = false;
			Vision.Target = null;
			yield return null;
		}

		Vision.Waiting = false;
	}

	public void LookAt(Transform _target)
	{
		var dest = _target.position - transform.position;

		var toRotation = Quaternion.LookRotation(dest);

		// Keeps x and z from the current rotation, takes y and w from the facing rotation, and
		// eases Time.deltaTime*5 of the way there each frame. At 60 fps that is about 8% per
		// frame.
		toRotation = new Quaternion(transform.rotation.x, toRotation.y, transform.rotation.z, toRotation.w);
		transform.rotation = Quaternion.Lerp(transform.rotation, toRotation, Time.deltaTime * 5);

	}

	public void ApplyDamage(int _damage)
	{
		// An AssassinationTarget dies from any hit, whatever the damage.
		if (enemyType == Enemies.AssassinationTarget)
		{
			Health = 0;
		}
		else
		{
			Health -= _damage;
		}

		// The hit sound uses whoHurtMe as it stands at this call, so a cause set afterwards does
		// not change it.
		audioManager.Play2D("Hitted_" + whoHurtMe);
		
		if (health <= 0)
		{
			// Broadcasts this enemy to ShowVFX on the VFXManager object and its children.
			GameObject.Find("VFXManager").BroadcastMessage("ShowVFX", this, SendMessageOptions.DontRequireReceiver);

			// Exploding types are scored here only when their VFX has hidden them, as the Die
			// coroutine, which scores the others once, never runs on a hidden enemy.
			if(EnemyType == Enemies.Drone1 ||
                EnemyType == Enemies.Drone2 ||
                EnemyType == Enemies.Turret ||
               (GameManager.AA.ActualLevelID > 8 && EnemyType == Enemies.Dog2))
			{
				audioManager.Play2D("Exploding");
				if (!gameObject.activeSelf)
				{
                    GameManager.AA.KilledEnemies ++;
                    if (character == Characters.Drone1 || character == Characters.Drone2) { GameManager.AA.Achievements[36] = true; }
                    GameScore.Instance.ScoreKiller((int)character, weaponID);
				}
			}
			// On the next frame GetActualState also reports Die from health <= 0, unless a garrote
			// death or a bomb effect ranks first.
			state = EnemyState.Die;
		}
	}

	public void SetWhoHurtMeToTarget()
	{
		// Tells the target this enemy's type name as the thing that hurt it.
		vision.Target.SendMessage("SetWhoHurtMeEnemy", enemyName, SendMessageOptions.DontRequireReceiver);
	}

	public string WhoHurtMe
	{
		get { return whoHurtMe; }
		set { whoHurtMe = value; }
	}

	public void SetWhoHurtMe(string _weapon)
	{
		whoHurtMe = _weapon;
	}

	public void DeathEnemy()
	{
	}

	void ResetTarget()
	{
		vision.Target = null;
	}

	#endregion

}
