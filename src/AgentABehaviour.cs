/*
 * Runs the player agent each frame: it picks a target, runs turn-based melee and ranged combat,
 * and writes the result into characterState for the animator. A target can come from vision
 * scanning, a trigger contact or a SetTarget call. Update first drops a target whose ValidXZPos
 * exceeds 30. It then handles mission end or death, or calls UpdateCharacterState and branches
 * into FindTarget, Fight, the run-away countdown or the garrote path. Attack pacing depends on
 * eventListener.Event reading "Attack" or "End", and turns pass through
 * BattleController.SwithTurn. Pickup coroutines raise short-lived flags that freeze path following
 * while their effects play.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AgentABehaviour : MonoBehaviour
{
    /// <summary>
    /// Recomputed each frame by UpdateCharacterState, then overwritten in some branches of Update
    /// and Fight. Other code reads it through CharacterState.
    /// </summary>
    private CharacterStates characterState;
    public CharacterStates CharacterState
    {
        get { return characterState; }
        set { characterState = value; }
    }

    private Battle_Agent battleAgent;
    private VisionAgent vision;
    public Animator animator;

    /// <summary>
    /// True while an attack sequence runs. It is cleared when the "End" event is handled, so the
    /// next Fight call can start a new attack.
    /// </summary>
    private bool fighting;
    public bool Fighting { get { return fighting; } set { fighting = value; } }
    /// <summary>
    /// Set true while an attack is awaited and false once the "Attack" or "End" event arrives.
    /// </summary>
    private bool attack;
    public bool Attack { get { return attack; } set { attack = value; } }
    /// <summary>
    /// Index into Player.Weapons, taken from the target's selector. A selection of -1 is stored
    /// here as 0 so indexing stays valid.
    /// </summary>
    private int weaponToAttackID;
    public int WeaponToAttackID { get { return weaponToAttackID; } set { weaponToAttackID = value; } }
    private Transform target;
    public Transform Target { get { return target; } set { target = value; } }
    /// <summary>
    /// Attacks left before the turn is handed over. Fight sets it to 1 when the target faces the
    /// player and 2 otherwise. Each "End" decrements it, and the turn switches when it is 1.
    /// </summary>
    private int turns;
    /// <summary>
    /// Two-step toggle: the first pass sets it and the next pass switches the screen to Tactic and
    /// clears it.
    /// </summary>
    private bool goTacticScreen;

    private PlayerWeaponManager playerWeaponManager;
    public PlayerWeaponManager PlayerWeaponManager { get { return playerWeaponManager; } set { playerWeaponManager = value; } }
    private EventListener eventListener;
    public EventListener MyEventListener { get { return eventListener; } set { eventListener = value; } }
    /// <summary>
    /// Makes playerWeaponManager.Shoot fire once per "Attack" event, since the event string stays
    /// set across several frames.
    /// </summary>
    private bool atackDone;
    private PathFollower pathFollower;

    public bool usingThugMask;
    private bool puttingThugMask;
    private bool removingThugMask;

    public bool usingBodyArmor;
    private bool activatingBodyArmor;
    /// <summary>
    /// Accumulates across SetBodyArmor calls and absorbs damage in ApplyDamage before HP is
    /// touched.
    /// </summary>
    private int bodyArmorValue;
    private bool activatingHealthKit;

    public GameObject bodyArmor;
    public GameObject thugMask;
    public GameObject rayban;

    public LayerMask levelMask;

    /// <summary>
    /// Seconds to wait after the target's health reaches zero before it is released. It is reset to
    /// 1 afterwards.
    /// </summary>
    private float enemyDieTimer = 1;
    /// <summary>
    /// Run-away countdown in seconds. An exact value of 3 marks the first frame of running away, so
    /// it must be reset to exactly 3 when not running.
    /// </summary>
    private float runAwayTimmer = 3;
    /// <summary>
    /// Garrote approach: true once the linecast has confirmed the enemy on the path, after which
    /// FightGarrote runs on later frames.
    /// </summary>
    private bool targetSetted;
    /// <summary>
    /// Keeps KickObjective from being invoked more than once while the agent stands next to the
    /// objective.
    /// </summary>
    private bool objectiveKicked;

    private string whoHurtMe = string.Empty;
    private string whoHurtMe_Enemy = string.Empty;


    /// <summary>
    /// Second path point, remembered while on the Tactic screen and compared on the Game screen to
    /// decide whether to call SwitchTarget.
    /// </summary>
    private Vector3 nextPoint;
    /// <summary>
    /// True from the moment a back attack with the garrote is committed until the "End" event. It
    /// keeps UpdateCharacterState in Walk or AttackGarroteKick instead of Idle_Combat.
    /// </summary>
    private bool garroteHit;
    private bool useThugMask;

    /// <summary>
    /// Static, so it is shared by every instance and by any script that reads it. While true,
    /// UpdateCharacterState ignores the target and falls through to the movement states.
    /// </summary>
    public static bool runAway = false;
    /// <summary>
    /// Set when a ranged target was chosen and an in-range report is awaited. FindTarget returns
    /// early while it is set, and OnRange clears it.
    /// </summary>
    private bool checkRange;

    public bool CheckRange
    {
        get { return checkRange; }

        set { checkRange = value; }
    }


    /// <summary>
    /// Resolves components once. The weapon manager is found by the object name "WeaponsManager",
    /// so that object must exist in the scene.
    /// </summary>
    void Start()
    {
        battleAgent = GetComponent<Battle_Agent>();
        vision = GetComponent<VisionAgent>();
        pathFollower = GetComponent<PathFollower>();

        playerWeaponManager = GameObject.Find("WeaponsManager").GetComponent<PlayerWeaponManager>();
        // Reuses an EventListener already on the animator's object or adds one, so eventListener
        // is never left unassigned.
        if (animator.gameObject.GetComponent<EventListener>())
            eventListener = animator.gameObject.GetComponent<EventListener>();
        else
            eventListener = animator.gameObject.AddComponent<EventListener>();


        // Mask and armor models start hidden. SetThugMask and SetBodyArmor reveal them later.
        thugMask.SetActive(false);
        bodyArmor.SetActive(false);
    }

    /// <summary>
    /// Chooses the animator state by priority. Mask animations come first, then armor or health-kit
    /// use, then bomb arming or throwing, then combat when a target exists and runAway is false,
    /// then walking or running, and idle otherwise. Example: with a target, MyTurn and fighting
    /// set, garroteHit false and a non-garrote weapon, the result is Shoot.
    /// </summary>
    void UpdateCharacterState()
    {
        if (puttingThugMask)
        {
            // The path follower is disabled so the agent stands still while the mask animation
            // plays. The same applies to the armor and health-kit branch below.
            pathFollower.enabled = false;
            characterState = CharacterStates.MaskPut;
        }
        else if (removingThugMask)
        {
            pathFollower.enabled = false;
            characterState = CharacterStates.MaskRemove;
        }
        else if (activatingBodyArmor || activatingHealthKit)
        {
            pathFollower.enabled = false;
            characterState = CharacterStates.Idle_Standar;
        }

        // BOMBA
        else if (GamePlayManager.armingBomb)
        {
            // Bomb states leave pathFollower alone here; Update disables it separately while
            // either bomb flag is set.
            characterState = CharacterStates.Planting_Mine;
        }
        // LANZAR BOMBA
        else if (ThrowingProjectile.ThrowingBomb)
        {
            characterState = CharacterStates.Throwing_Grenade;
        }

        else if (target != null && !runAway)
        {
            // During a back attack, the agent shows Walk while it can still move toward the target
            // and AttackGarroteKick once it has stopped.
            if (battleAgent.MyTurn && fighting)
            {
                if (garroteHit)
                {
                    // estado golpeando al enemigo por la espalda con garrote
                    if (pathFollower.canMove)
                        characterState = CharacterStates.Walk;
                    else
                        characterState = CharacterStates.AttackGarroteKick;
                }
                else {
                    // The weapon is compared by name. A garrote that has not committed a back
                    // attack waits in Idle_Combat, while any other weapon shows Shoot.
                    if (GameManager.AA.Player.ActualWeapon.WeaponName == "Garrote")
                    {
                        characterState = CharacterStates.Idle_Combat;
                    }
                    else
                    {
                        characterState = CharacterStates.Shoot;
                    }
                }
            }
            else if (garroteHit)
            {
                // estado atacando por la espalda con garrote
                characterState = CharacterStates.Walk;
            }
            else
            {
                characterState = CharacterStates.Idle_Combat;
            }
        }
        else if (pathFollower.enabled && pathFollower.Moving && !TutorialManager.isDialog)
        {
            if (pathFollower.Run)
            {
                characterState = CharacterStates.Run;
            }
            else
            {
                characterState = CharacterStates.Walk;
            }
        }
        else
        {
            characterState = CharacterStates.Idle_Standar;
        }
    }

    /// <summary>
    /// Acts only on the frame Tab is pressed. Index 1 of PathManager.pathPoints is used as the next
    /// waypoint, so at least two points are required.
    /// </summary>
    void PathChanged()
    {
        if (Input.GetKeyDown(KeyCode.Tab))
        {
            if (PathManager.pathPoints.Count <= 1)
                return;

            // On the Tactic screen the upcoming point is only remembered. On the Game screen the
            // target is switched when the agent's rounded local X or Z equals that point's
            // coordinate and the point differs from the remembered one. Example: local x 3.4
            // rounds to 3, which matches a point at x 3.
            if (GamePlayManager.InGameScreen == InGameScreens.Tactic)
                nextPoint = PathManager.pathPoints[1].transform.position;

            else if (GamePlayManager.InGameScreen == InGameScreens.Game)
            {
                if (Mathf.Round(transform.localPosition.x) == PathManager.pathPoints[1].transform.position.x ||
                   Mathf.Round(transform.localPosition.z) == PathManager.pathPoints[1].transform.position.z)
                {
                    if (nextPoint != PathManager.pathPoints[1].transform.position)
                    {
                        pathFollower.SwitchTarget();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same checks as PathChanged, without waiting for the Tab key.
    /// </summary>
    void PathChangedAction()
    {
        if (PathManager.pathPoints.Count <= 1)
            return;

        if (GamePlayManager.InGameScreen == InGameScreens.Tactic)
            nextPoint = PathManager.pathPoints[1].transform.position;

        else if (GamePlayManager.InGameScreen == InGameScreens.Game)
        {
            if (Mathf.Round(transform.localPosition.x) == PathManager.pathPoints[1].transform.position.x ||
               Mathf.Round(transform.localPosition.z) == PathManager.pathPoints[1].transform.position.z)
            {
                if (nextPoint != PathManager.pathPoints[1].transform.position)
                {
                    pathFollower.SwitchTarget();
                }
            }
        }
    }

    void Update()
    {
        
        // Drops a target whose ValidXZPos exceeds 30. The weapon is hidden and the target is told
        // IgnorePlayer with 1 before the reference is cleared.
        if (target && vision.ValidXZPos(target) > 30f)
        {
            playerWeaponManager.HideWeapon();
            target.SendMessage("IgnorePlayer", 1f);
            target = null;
        }

        // Once the assassination is accomplished the agent is frozen idle and the rest of the
        // state machine is skipped.
        if (MissionAccomplished.assassinationAccomplished)
        {
            characterState = CharacterStates.Idle_Standar;
            pathFollower.canMove = false;
            pathFollower.Moving = false;
        } else
        {
            // CONTROLADOR ESTADOS DE PERSONAJE (PARA UTILIZAR EL ANIMATOR)
            if (GameManager.AA.Player.ActualHP <= 0)
            {
                // On death the agent leaves battle, loses its collider, moves to the Default layer
                // and disables its own movement, vision, battle and throwing components.
                characterState = CharacterStates.Die;
                battleAgent.OnBattleExit();
                GetComponent<Collider>().enabled = false;
                gameObject.layer = LayerMask.NameToLayer("Default");
                battleAgent.enabled = false;
                vision.enabled = false;
                pathFollower.enabled = false;
                GetComponent<ThrowingProjectile>().enabled = false;
            }
            else
            {
                UpdateCharacterState();

                // Entering the Tactic screen clears goTacticScreen, so returning to the Game
                // screen does not bounce straight back.
                if (GamePlayManager.InGameScreen == InGameScreens.Tactic)
                {
                    goTacticScreen = false;
                }
                else if (GamePlayManager.armingBomb || ThrowingProjectile.ThrowingBomb)
                {
                    // Path following stays off while a bomb is armed or thrown.
                    pathFollower.enabled = false;
                }
                else
                {
                    if (target == null)
                    {
                        FindTarget();
                    }
                    else
                    {
                        // Objective targets go straight to Fight. Enemy targets first copy their
                        // selected weapon into ActualWeaponID, which can be -1 when nothing is
                        // selected.
                        if (target.tag == "Objective")
                        {
                            Fight();
                        }
                        else
                        {
                            GameManager.AA.Player.ActualWeaponID = target.GetComponent<SelectWeaponToAttack_CircularButtonList>().ActualSelected;

                            /////////////////////
                            //----HUIDA
                            /////////////////////

                            if (runAway)
                            {
                                // When an attack animation is still playing, running away is
                                // cancelled and the agent halts.
                                if (animator.GetCurrentAnimatorStateInfo(0).IsTag("Attack"))
                                {
                                    pathFollower.canMove = false;
                                    runAway = false;
                                }
                                else
                                {
                                    pathFollower.canMove = true;
                                }

                                // First frame of running away, while the timer is still exactly 3:
                                // battle is exited, the path resumes and the target gets RunAway
                                // with 3.
                                if (runAwayTimmer == 3)
                                {
                                    battleAgent.OnBattleExit();
                                    pathFollower.enabled = true;

                                    target.SendMessage("RunAway", runAwayTimmer, SendMessageOptions.DontRequireReceiver);
                                }

                                // When the timer falls to zero, battle is exited again and the
                                // target is released.
                                runAwayTimmer -= Time.deltaTime;
                                if (runAwayTimmer <= 0)
                                {
                                    battleAgent.OnBattleExit();
                                    runAway = false;
                                    target = null;
                                }

                            }
                            else
                            {
                                // Resets the countdown for the next run-away, keeping the exact-3
                                // check working.
                                runAwayTimmer = 3;

                                /////////////////////
                                //----ENEMIGO MUERTO
                                /////////////////////
                                if (target.GetComponent<EnemyBehavoiur>().Health <= 0)
                                {
                                    // Waits about one second after the enemy's death, then hides
                                    // the weapon, resumes the path and clears the target. The
                                    // return skips combat for every frame of the wait.
                                    if (enemyDieTimer > 0)
                                    {
                                        enemyDieTimer -= Time.deltaTime;
                                    }
                                    else
                                    {
                                        playerWeaponManager.HideWeapon();
                                        pathFollower.enabled = true;
                                        pathFollower.canMove = true;
                                        target = null;
                                        enemyDieTimer = 1;
                                    }
                                    return;
                                }

                                /////////////////////
                                //----GARROTE
                                /////////////////////
                                if (GameManager.AA.Player.ActualWeapon.WeaponName == "Garrote")
                                {
                                    // The garrote works only from behind, when the target is not
                                    // looking at the player.
                                    if (!vision.TargetLookingMe(target))
                                    {
                                        // Only these thug types or the objective can be garroted.
                                        // Any other enemy has its weapon selection cleared and is
                                        // dropped.
                                        if (target.GetComponent<EnemyBehavoiur>().EnemyType == Enemies.GenericThug ||
                                            target.GetComponent<EnemyBehavoiur>().EnemyType == Enemies.HeavyThug1 ||
                                            target.GetComponent<EnemyBehavoiur>().EnemyType == Enemies.HeavyThug2 ||
                                            target.tag == "Objective")
                                        {
                                            if (!targetSetted)
                                            {
                                                // First pass: a linecast runs from the player to the
                                                // path follower's target, taken at the player's
                                                // height and pushed one unit forward, against the
                                                // Enemy layer. A hit commits the attack by sending
                                                // SetNewPlayer; a miss drops the target.
                                                if (pathFollower.Target &&
                                                    Physics.Linecast(transform.position, new Vector3(pathFollower.Target.transform.position.x,
                                                                                  transform.position.y,
                                                                                  pathFollower.Target.transform.position.z) + transform.forward, LayerMask.GetMask("Enemy")))
                                                {
                                                    targetSetted = true;
                                                    target.SendMessage("SetNewPlayer", transform);
                                                }
                                                else
                                                {
                                                    playerWeaponManager.HideWeapon();
                                                    target.SendMessage("IgnorePlayer", 1f);
                                                    target = null;
                                                }
                                            }
                                            else
                                            {
                                                // Later passes mark the back attack as committed and
                                                // approach or strike through FightGarrote.
                                                garroteHit = true;
                                                FightGarrote();
                                            }
                                        }
                                        else
                                        {
                                            target.GetComponent<SelectWeaponToAttack_CircularButtonList>().ActualSelected = -1;
                                            target = null;
                                        }
                                    }
                                    else if (!garroteHit)
                                    {
                                        // If the target sees the player before a back attack is
                                        // committed, successive frames alternate between passing
                                        // the turn and opening the Tactic screen.
                                        if (goTacticScreen)
                                        {
                                            GamePlayManager.InGameScreen = InGameScreens.Tactic;
                                            goTacticScreen = false;
                                        }
                                        else
                                        {
                                            BattleController.SwithTurn();
                                            goTacticScreen = true;
                                        }
                                        return;
                                    }
                                }
                                else
                                {
                                    Fight();
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Tab handling runs in LateUpdate, after every Update of the frame.
    /// </summary>
    void LateUpdate()
    {
        PathChanged();
    }

    /// <summary>
    /// Armor value adds to any armor already worn. The pooled effect stays for about one second
    /// while the coroutine holds activatingBodyArmor.
    /// </summary>
    void SetBodyArmor(int value)
    {
        bodyArmor.SetActive(true);
        usingBodyArmor = true;
        bodyArmorValue += value;
        PlayerAudioManager.Play2D("BodyArmorOn");
        GameObject fx = PoolManager.Pools["Particles"].Spawn("BodyArmorFX", transform.position, Quaternion.identity);

        StartCoroutine(_SetBodyArmor(1, fx));
    }

    void SetHealthKit(int value)
    {
        // HP is capped at the "HP" skill of Weapons[12]. Example: HP 80, kit 50, cap 100 gives
        // 100.
        GameManager.AA.Player.ActualHP += value;
        GameManager.AA.Player.ActualHP = Mathf.Min(GameManager.AA.Player.ActualHP, GameManager.AA.Weapons[12].WeaponSkils["HP"]);

        PlayerAudioManager.Play2D("HealthKit");
        GameObject fx = PoolManager.Pools["Particles"].Spawn("HealthKitFX", transform.position, Quaternion.identity);

        StartCoroutine(_SetHealthKit(1, fx));
    }

    /// <summary>
    /// The flag is re-raised every frame of the countdown, so UpdateCharacterState keeps the agent
    /// still until the timer runs out and the effect is despawned.
    /// </summary>
    IEnumerator _SetHealthKit(float timer, GameObject _fx)
    {
        while (timer > 0)
        {
            timer -= Time.deltaTime;
            activatingHealthKit = true;
            yield return null;
        }
        activatingHealthKit = false;
        PoolManager.Pools["Particles"].Despawn(_fx);
        yield break;
    }

    IEnumerator _SetBodyArmor(float timer, GameObject _fx)
    {
        while (timer > 0)
        {
            timer -= Time.deltaTime;
            activatingBodyArmor = true;
            yield return null;
        }
        activatingBodyArmor = false;
        PoolManager.Pools["Particles"].Despawn(_fx);
        yield break;
    }

    /// <summary>
    /// Called through Invoke from _SetThugMask and removes the mask.
    /// </summary>
    void RemoveThugMask()
    {
        SetThugMask(0);
    }

    /// <summary>
    /// A positive t puts the mask on and later schedules its removal after t seconds, while zero or
    /// less removes it. CancelInvoke stops an earlier scheduled removal from firing during the
    /// change.
    /// </summary>
    void SetThugMask(int t)
    {
        CancelInvoke("RemoveThugMask");
        if (t > 0)
        {
            usingThugMask = true;
            puttingThugMask = true;
            PlayerAudioManager.Play2D("ThugMaskOn");
        }
        else
        {
            usingThugMask = false;
            removingThugMask = true;
            PlayerAudioManager.Play2D("ThugMaskOff");
        }
        StartCoroutine(_SetThugMask(t));
    }

    /// <summary>
    /// Polls animator layer 0 each frame until a state tagged "Mask" plays. When normalizedTime is
    /// roughly 0.45 to 0.55 the rayban and mask models are swapped. Past 0.95 the flags clear and,
    /// if the mask is on, removal is scheduled t seconds later. Example: t = 10 removes it 10 s
    /// after the animation ends.
    /// </summary>
    IEnumerator _SetThugMask(int t)
    {
        while (true)
        {
            if (animator.GetCurrentAnimatorStateInfo(0).IsTag("Mask"))
            {
                if (Mathf.Round(animator.GetCurrentAnimatorStateInfo(0).normalizedTime * 10) == 5)
                {
                    if (t > 0)
                    {
                        rayban.SetActive(false);
                        thugMask.SetActive(true);
                    }
                    else
                    {
                        rayban.SetActive(true);
                        thugMask.SetActive(false);
                    }
                }
                else if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime > .95f)
                {
                    puttingThugMask = false;
                    removingThugMask = false;
                    if (thugMask.activeSelf)
                        Invoke("RemoveThugMask", t);
                    break;
                }
            }
            yield return null;
        }
    }


    /// <summary>
    /// Only the first Enemy collider touched while no target is held becomes the target, and it is
    /// told SetPlayer.
    /// </summary>
    private void OnTriggerEnter(Collider col)
    {
        if (target != null || col.tag != "Enemy")
            return;
        target = col.transform;
        col.SendMessage("SetPlayer", transform);
    }

    /// <summary>
    /// Clears combat state and resumes movement, then scans visible objects that carry a weapon
    /// selector and acts on the first one that qualifies.
    /// </summary>
    void FindTarget()
    {

        // While a range report is awaited, scanning is skipped so the pending engagement is kept.
        if (checkRange)
            return;

        targetSetted = false;
        pathFollower.enabled = true;
        pathFollower.canMove = true;
        battleAgent.OnBattleExit();
        turns = 0;
        eventListener.Event = string.Empty;
        runAway = false;
        fighting = false;
        attack = false;

        // Movement stays halted until an attack animation has finished.
        if (animator.GetCurrentAnimatorStateInfo(0).IsTag("Attack"))
        {
            pathFollower.canMove = false;
        }
        else
        {
            pathFollower.canMove = true;
        }

        foreach (Transform visibleObject in vision.VisibleObjects)
        {
            if (visibleObject)
            {
                if (TutorialManager.isDialog)
                {
                    return;
                }

                SelectWeaponToAttack_CircularButtonList visibleObjectSelector = visibleObject.GetComponent<SelectWeaponToAttack_CircularButtonList>();
                if (visibleObjectSelector)
                {
                    int weaponSelected = visibleObjectSelector.ActualSelected;

                    // Angle in the horizontal plane between the agent's forward direction and the
                    // object.
                    float angle = Vector3.Angle(new Vector3(visibleObject.position.x, transform.position.y, visibleObject.position.z) - transform.position, transform.forward);

                    float dist = Vector3.Distance(transform.position, visibleObject.transform.position);

                    // Tutorial hook: fires once when dialogs are on and the agent faces the
                    // objective within 5 degrees while ValidXZPos is under 5.
                    if (!TutorialManager.isObjective && visibleObject.tag == "Objective" && GameManager.AA.DialogOnOff && angle < 5 && vision.ValidXZPos(visibleObject.transform) < 5.0f )
                    {
                        TutorialManager.isObjective = true;
                        return;
                    }

                    // Within 1.2 units while wearing the mask, the mask comes off. An enemy is
                    // told SetPlayer, while an objective becomes the target with battle entered
                    // and the Tactic screen pending.
                    if (dist <= 1.2f && usingThugMask)
                    {
                        SetThugMask(0);
                        if (visibleObject.tag == "Enemy")
                        {
                            visibleObject.SendMessage("SetPlayer", transform);
                        }
                        else if (visibleObject.tag == "Objective")
                        {
                            target = visibleObject;
                            battleAgent.OnBattleEnter();
                            goTacticScreen = true;

                        }
                    }
                    else if (dist <= 1.2f && weaponSelected == -1)
                    {
                        // With no weapon selected and the enemy close, it is engaged only when it
                        // lies within 15 degrees ahead. Otherwise the agent just stops.
                        if (visibleObject.tag == "Enemy")
                        {
                            if (angle >= 15)
                            {
                                pathFollower.canMove = false;
                            }
                            else
                            {
                                visibleObject.SendMessage("SetPlayer", transform);
                            }

                        }
                        else if (visibleObject.tag == "Objective")
                        {
                            target = visibleObject;
                            battleAgent.OnBattleEnter();
                            goTacticScreen = true;

                        }
                    }
                    else if (angle < 5.0f && vision.ValidXZPos(visibleObject.transform) < 5.0f && weaponSelected != -1)
                    {
                        if (WeaponRange(visibleObject, weaponSelected))
                        {

                            GameManager.AA.Player.ActualWeaponID = weaponSelected;
                            GameScore.Instance.SetWeaponId(GameManager.AA.Player.ActualWeaponID);

                            if (visibleObject.tag == "Objective")
                            {
                                target = visibleObject;
                                playerWeaponManager.SetActiveWeapon();
                                battleAgent.OnBattleEnter();
                            }
                            else
                            {
                                checkRange = true;
                                visibleObject.SendMessage("SetPlayer", transform, SendMessageOptions.DontRequireReceiver);
                            }
                            // Only the first qualifying object is handled.
                            break;
                        }
                        else
                        {
                            return;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Rounds each component to the nearest 1/factor. Example with factor 2: 3.3 becomes 6.6, which
    /// rounds to 7 and divides back to 3.5.
    /// </summary>
    private Vector3 RoundVector(Vector3 vector, float factor)
    {
        vector *= factor;

        vector = new Vector3(Mathf.Round(vector.x), Mathf.Round(vector.y), Mathf.Round(vector.z));

        vector /= factor;
        return vector;
    }

    /// <summary>
    /// Completes a pending ranged engagement: the weapon is shown, battle is entered, the target is
    /// set and checkRange is cleared so FindTarget runs again later.
    /// </summary>
    public void OnRange(Transform _target)
    {

        playerWeaponManager.SetActiveWeapon();
        battleAgent.OnBattleEnter();
        target = _target;
        checkRange = false;

    }


    /// <summary>
    /// Distance is measured on the XZ plane only. The garrote reaches 5 units, and other weapons
    /// use their "RangoAtaque" skill. Example: 4 units with the garrote returns true.
    /// </summary>
    private bool WeaponRange(Transform _target, int currentWeaponIndex)
    {

        float distance = Vector3.Distance(new Vector3(transform.position.x, 0, transform.position.z), new Vector3(_target.position.x, 0, _target.position.z));
        if (GameManager.AA.Player.Weapons[currentWeaponIndex].WeaponName == "Garrote")
        {
            if (distance <= 5.0f)
            {
                return true;
            }
            return false;
        }
        else
        {
            if (distance <= GameManager.AA.Player.Weapons[currentWeaponIndex].WeaponSkils["RangoAtaque"])
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Outside 0.8 units the path follower is re-enabled and the call returns, so the agent keeps
    /// walking. Once close, the first call starts the kill with SetWhoHurtMe and DieGarrote. Later
    /// calls wait for "End", then deal 100 damage, reset combat state and drop the target.
    /// </summary>
    void FightGarrote()
    {

        if (TutorialManager.isDialog)
        {
            return;
        }
        float distance = Vector3.Distance(new Vector3(transform.position.x, 1, transform.position.z), new Vector3(target.position.x, 1, target.position.z));
        if (distance < .8f)
        {
            pathFollower.enabled = false;
            pathFollower.canMove = false;
        }
        else
        {
            pathFollower.enabled = true;
            return;

        }

        if (!fighting)
        {
            runAway = false;
            fighting = true;
            atackDone = false;
            target.SendMessage("SetWhoHurtMe", "Garrote", SendMessageOptions.DontRequireReceiver);
            target.SendMessage("DieGarrote");
        }
        else
        {
            if (eventListener.Event == "End")
            {
                garroteHit = false;
                target.SendMessage("ApplyDamage", 100, SendMessageOptions.DontRequireReceiver);
                playerWeaponManager.HideWeapon();
                attack = false;
                atackDone = false;
                eventListener.Event = string.Empty;
                runAway = false;
                fighting = false;
                battleAgent.OnBattleExit();
                target = null;
            }
            else
            {
                attack = true;
            }
        }
    }

    void Fight()
    {
        if (TutorialManager.isDialog)
        {
            return;
        }
        // The path follower is disabled even when it is not the agent's turn, so the agent holds
        // position.
        pathFollower.enabled = false;

        if (battleAgent.MyTurn == false)
            return;


        // 2 HARÁ LERP HACIA ENEMIGO            
        // LOOKROTATION --> ENEMIGO RELATIVO
        Vector3 relativePosition = target.position - transform.position;
        Quaternion rotation = Quaternion.LookRotation(relativePosition);
        // Turns the agent smoothly toward the target each frame at pathFollower.rotateSpeed.
        transform.rotation = Quaternion.Lerp(transform.rotation, rotation, Time.deltaTime * pathFollower.rotateSpeed);

        // 3 DISPARAR
        if (turns == 0)
        {
            if (vision.TargetLookingMe(target))
            {
                turns = 1;
            }
            else
            {
                turns = 2;
            }
        }

        weaponToAttackID = target.GetComponent<SelectWeaponToAttack_CircularButtonList>().ActualSelected;
        GameManager.AA.Player.ActualWeaponID = weaponToAttackID;
        // A selection of -1 maps to index 0 so the Weapons lookup in Shoot stays valid, and the
        // weapon is shown only for a real selection.
        if (weaponToAttackID == -1)
            weaponToAttackID = 0;
        else
            playerWeaponManager.SetActiveWeapon();

        if (fighting == false)
        {
            if (battleAgent.MyTurn)
            {
                // Consumes a pending tactic request: this call opens the Tactic screen, and the
                // next call proceeds with the attack.
                if (goTacticScreen)
                {
                    GamePlayManager.InGameScreen = InGameScreens.Tactic;
                    goTacticScreen = false;
                }
                else
                {
                    if (GamePlayManager.InGameScreen == InGameScreens.Game)
                    {
                        // With no weapon chosen, an objective sends the agent to the Tactic
                        // screen. Otherwise the agent runs away when the target's position rounded
                        // to 0.5 differs from the path point and toViewMask does not block the
                        // line to it. If neither holds, the turn passes with the Tactic screen
                        // queued; with no path target, the agent runs away.
                        if (target.GetComponent<SelectWeaponToAttack_CircularButtonList>().ActualSelected == -1)
                        {
                            if (target.tag == "Objective")
                            {
                                GamePlayManager.InGameScreen = InGameScreens.Tactic;
                                return;
                            }
                           else if (pathFollower.Target)
                            {
                                if (RoundVector(target.position, 2.0f) != new Vector3(pathFollower.Target.transform.position.x, 0, pathFollower.Target.transform.position.z) &&
                                      !Physics.Linecast(transform.position, new Vector3(pathFollower.Target.transform.position.x, 0, pathFollower.Target.transform.position.z), vision.toViewMask))
                                {
                                    fighting = false;
                                    runAway = true;
                                }
                                else
                                {
                                    goTacticScreen = true;
                                    turns = 0;
                                    fighting = false;
                                    BattleController.SwithTurn();
                                }
                            }
                            else
                            {
                                fighting = false;
                                runAway = true;
                            }
 
                        }
                        else
                        {
                            // Garrote against the objective: the agent walks forward at 2 units
                            // per second until within 0.8, then schedules KickObjective once after
                            // 0.5 s and shows Kick afterwards.
                            if (target.tag == "Objective" && GameManager.AA.Player.ActualWeapon.WeaponName == "Garrote")
                            {
                                float distance = Vector3.Distance(new Vector3(transform.position.x, 1, transform.position.z), new Vector3(target.position.x, 1, target.position.z));
                                if (distance > .8f)
                                {
                                    characterState = CharacterStates.Walk;
                                    transform.Translate(Vector3.forward * Time.deltaTime * 2);
                                }
                                else
                                {
                                    if (!objectiveKicked)
                                    {
                                        objectiveKicked = true;
                                        Invoke("KickObjective", .5f);
                                    }
                                    else
                                    {                                   
                                        characterState = CharacterStates.Kick;
                                    }
                                }
                                return;
                            }
                            else {
                                // Starts an attack. The event is cleared so an old "End" is not
                                // read as this attack's end.
                                runAway = false;
                                fighting = true;
                                eventListener.Event = string.Empty;
                            }
                        }
                    }
                }
                atackDone = false;
            }
        }
        else
        {
            // Shoot fires on "Attack", once per attack through atackDone, and "End" finishes the
            // attack. Example with turns 2: the first End lowers it to 1, and the second End calls
            // SwithTurn.
            if (eventListener.Event == "Attack" || eventListener.Event == "End")
            {
                if (!atackDone && eventListener.Event == "Attack")
                {
                    playerWeaponManager.Shoot(target, GameManager.AA.Player.Weapons[weaponToAttackID].ID);
                    atackDone = true;
                }
                attack = false;
                if (eventListener.Event == "End")
                {
                    atackDone = false;
                    eventListener.Event = string.Empty;
                    runAway = false;
                    fighting = false;
                    if (turns == 1)
                    {
                        BattleController.SwithTurn();
                    }
                    else
                    {
                        turns--;
                    }

                    // An objective is released after each attack, and an enemy is released once
                    // its selection is reset to -1, for example by PlayerOutOfBullet.
                    if (target.tag == "Objective")
                    {
                        target = null;
                    }
                    else if (target.GetComponent<SelectWeaponToAttack_CircularButtonList>().ActualSelected == -1)
                    {
                        target = null;
                    }
                }
            }
            else
            {
                attack = true;
            }
        }
        // Keeps the agent halted after any combat step that did not return early.
        pathFollower.canMove = false;
    }

    /// <summary>
    /// Runs through Invoke 0.5 s after the agent reaches the objective. It marks fighting, records
    /// "BaconBomb" as the cause and deals 1 damage.
    /// </summary>
    void KickObjective()
    {
        fighting = true;
        target.GetComponent<ObjectiveBehaviour>().SetWhoHurtMe("BaconBomb");
        target.GetComponent<ObjectiveBehaviour>().ApplyDamage(1f);
        PlayerAudioManager.Play2D("Kick");
    }

    /// <summary>
    /// Clears the target's weapon selection, so Fight releases the target after the current attack
    /// ends.
    /// </summary>
    void PlayerOutOfBullet()
    {
        target.GetComponent<SelectWeaponToAttack_CircularButtonList>().ActualSelected = -1;
    }

    /// <summary>
    /// Armor absorbs damage first, and any overflow below zero is added to HP. Example: armor 30
    /// and damage 50 leave -20, so HP drops by 20. Only unarmored hits set DamageReceived. Any hit
    /// enters battle.
    /// </summary>
    public void ApplyDamage(int _damage)
    {
        if (usingBodyArmor)
        {
            bodyArmorValue -= _damage;
            if (bodyArmorValue <= 0)
            {
                GameManager.AA.Player.ActualHP += bodyArmorValue;
                bodyArmorValue = 0;
                usingBodyArmor = false;
                bodyArmor.SetActive(false);
                PlayerAudioManager.Play2D("BodyArmorOff");
            }

        }
        else
        {
            GameScore.Instance.DamageReceived = true;
            GameManager.AA.Player.ActualHP -= _damage;
        }

        battleAgent.OnBattleEnter();
    }

    public void AddHealth(int _health)
    {
        GameManager.AA.Player.ActualHP += _health;
        // HP is clamped between 0 and the same cap used by SetHealthKit.
        GameManager.AA.Player.ActualHP = Mathf.Clamp(GameManager.AA.Player.ActualHP, 0, GameManager.AA.Weapons[12].WeaponSkils["HP"]);
    }

    /// <summary>
    /// Checks every frame. A ValidXZPos above 15 gives up and resumes the path, and while the 3D
    /// distance exceeds the range the agent waits stopped. Once in range, the target gets
    /// PlayerOnRange, becomes the target with one attack turn, and battle begins.
    /// </summary>
    IEnumerator CheckRangePlayer(Transform _target, float _attackRange)
    {

        while (true)
        {
            float dist = Vector3.Distance(transform.position, _target.position);
            if (vision.ValidXZPos(_target) > 15.0f)
            {
                pathFollower.enabled = true;
                pathFollower.canMove = true;
                yield break;
            }
            if (dist > _attackRange)
            {
                pathFollower.enabled = false;
                pathFollower.canMove = false;
            }
            else
            {
                _target.SendMessage("PlayerOnRange", transform, SendMessageOptions.DontRequireReceiver);
                target = _target;
                turns = 1;
                battleAgent.OnBattleEnter();
                yield break;
            }
            yield return null;
        }
    }

    /// <summary>
    /// Eases the local X and Z toward the nearest whole numbers at a rate of 5 per second times
    /// deltaTime, keeping the world Y.
    /// </summary>
    IEnumerator RoundPosition()
    {
        Vector3 roundedPosition = new Vector3(Mathf.Round(transform.localPosition.x), transform.position.y, Mathf.Round(transform.localPosition.z));
        while (roundedPosition.x != transform.localPosition.x || roundedPosition.z != transform.localPosition.z)
        {
            transform.localPosition = Vector3.Lerp(transform.localPosition, roundedPosition, Time.deltaTime * 5);
            yield return null;
        }
    }

    /// <summary>
    /// Ignored while a target is held; otherwise combat state is reset first. With no selection the
    /// target is set with the Tactic screen pending. ThrowingKnife engages at once with one turn,
    /// Garrote only sets the target, and any other weapon waits in CheckRangePlayer using its
    /// "RangoAtaque" skill.
    /// </summary>
    public void SetTarget(Transform _target)
    {

        if (target == null)
        {
            turns = 0;
            atackDone = false;
            fighting = false;
            garroteHit = false;
            runAway = false;
            pathFollower.canMove = false;
            pathFollower.Moving = false;

            int currentWeaponSelected = _target.GetComponent<SelectWeaponToAttack_CircularButtonList>().ActualSelected;
            if (currentWeaponSelected == -1)
            {
                target = _target;
                goTacticScreen = true;
            }
            else
            {
                goTacticScreen = false;
                if (GameManager.AA.Player.Weapons[currentWeaponSelected].WeaponName == "ThrowingKnife")
                {
                    _target.SendMessage("PlayerOnRange", transform, SendMessageOptions.DontRequireReceiver);
                    target = _target;
                    turns = 1;
                    battleAgent.OnBattleEnter();
                }
                else if (GameManager.AA.Player.Weapons[currentWeaponSelected].WeaponName == "Garrote")
                {
                    _target.SendMessage("PlayerOnRange", transform, SendMessageOptions.DontRequireReceiver);
                    target = _target;
                }
                else
                {
                    StartCoroutine(CheckRangePlayer(_target, GameManager.AA.Player.Weapons[currentWeaponSelected].WeaponSkils["RangoAtaque"]));
                }

            }
            GameScore.Instance.AgentADetected = true;
            print("AgentABehaviour: Tengo Target!");
        }
    }

    public string WhoHurtMe
    {
        get { return whoHurtMe; }
        set { whoHurtMe = value; }
    }
    public string WhoHurtMe_Enemy
    {
        get { return whoHurtMe_Enemy; }
        set { whoHurtMe_Enemy = value; }
    }
    /// <summary>
    /// Records the weapon name reported as the cause of damage, such as "Garrote".
    /// </summary>
    public void SetWhoHurtMe(string _weapon)
    {
        whoHurtMe = _weapon;
    }

    /// <summary>
    /// Records the enemy reported as the cause of damage, kept apart from the weapon name.
    /// </summary>
    public void SetWhoHurtMeEnemy(string _Enemy)
    {
        whoHurtMe_Enemy = _Enemy;
    }
}
