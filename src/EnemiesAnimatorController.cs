/*
 * Maps each enemy's reported animation state onto Animator parameters. Every frame, Update picks
 * one converter by the inspector-set type and passes it the state from the matching behaviour. A
 * converter acts only when the state differs from actualState: it first calls ResetState to clear
 * combat parameters and raise AnyState, then sets the bools, Speed and CombatValue for the new
 * state. AnyState is lowered at the start of the next Update, so it stays up for one frame per
 * change. A garrote death of an objective locks the controller into a dead state.
 */
using UnityEngine;

public class EnemiesAnimatorController : MonoBehaviour {

	public EnemyType type;	
	public Animator animator;
	/// <summary>
	/// The last state applied. Because it starts at DieProyectil, a behaviour whose first state is
	/// DieProyectil sets no parameters until its state changes.
	/// </summary>
	public 	EnemyStateToAnimation actualState = EnemyStateToAnimation.DieProyectil;

	private EnemyBehavoiur G_Thug_Behaviour;
	private EnemyBehavoiur H_thug1_Behaviour;
	private EnemyBehavoiur H_thug2_Behaviour;
	private EnemyBehavoiur dog1_Behaviour;
	private EnemyBehavoiur dog2_Behaviour;
	private TurretBehaviour turret1_Behaviour;
	private EnemyBehavoiur drone1_Behaviour;
	private EnemyBehavoiur drone2_Behaviour;
	private ObjectiveBehaviour objetiveBehaviour;
	private CharacterAudioManager audioManager;

	/// <summary>
	/// Set by ObjectiveAnimation on a garrote death. Update then resets the animator and marks the
	/// controller dead.
	/// </summary>
	private bool _dieGarrote = false;

	/// <summary>
	/// Once true, Update only holds AnyState false and applies no further state changes.
	/// </summary>
	private bool dead = false;
	

	// Use this for initialization
	void Start () 
	{
		// All seven EnemyBehavoiur fields get the same component from this GameObject, because
		// each call asks for that one type. The turret and the objective are fetched by their own
		// types.
		G_Thug_Behaviour = GetComponent<EnemyBehavoiur>();
		H_thug1_Behaviour = GetComponent<EnemyBehavoiur>();
		H_thug2_Behaviour = GetComponent<EnemyBehavoiur>();
		dog1_Behaviour = GetComponent<EnemyBehavoiur>();
		dog2_Behaviour = GetComponent<EnemyBehavoiur>();
		turret1_Behaviour = GetComponent<TurretBehaviour>();
		drone1_Behaviour = GetComponent<EnemyBehavoiur>();
		drone2_Behaviour = GetComponent<EnemyBehavoiur>();
		objetiveBehaviour = GetComponent<ObjectiveBehaviour>();
		audioManager = GetComponent<CharacterAudioManager>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The dead branch also lowers the AnyState raised by the garrote reset on the frame
		// before.
		if (dead ) 
		{
			animator.SetBool("AnyState", false);
			return;
		}


		if (_dieGarrote) {
			ResetState();
			dead = true;
			animator.SetBool("DieGarrote",true);
			return;
		}
		

		// Lowering AnyState here makes a raise by ResetState last only until the next frame.
		if (animator.GetBool ("AnyState") == true) 
		{
			animator.SetBool ("AnyState", false);
		}

		// Only the behaviour matching type is read. The objective's state comes from its own
		// enemyStateToAnimation field.
		switch (type) {
		case EnemyType.Generic_Thug:
			GenericThugAnimation (G_Thug_Behaviour.EnemyStateToAnimation);
			break;
		case EnemyType.Heavy_Thug_1:						
			HeavyThug1Animation (H_thug1_Behaviour.EnemyStateToAnimation);
			break;
		case EnemyType.Heavy_Thug_2:						
			HeavyThug2Animation (H_thug2_Behaviour.EnemyStateToAnimation);
			break;
		case EnemyType.Dog1:
			dog1Animation (dog1_Behaviour.EnemyStateToAnimation);
			break;
		case EnemyType.Dog2:
			dog2Animation (dog2_Behaviour.EnemyStateToAnimation);
			break;
		case EnemyType.turret1:
			Turret1Animation (turret1_Behaviour.EnemyStateToAnimation);
			break;
		case EnemyType.Drone1:
			Drone1Animation (drone1_Behaviour.EnemyStateToAnimation);
			break;
		case EnemyType.Drone2:
			Drone2Animation (drone2_Behaviour.EnemyStateToAnimation);
			break;
		case EnemyType.Objetive:
			ObjectiveAnimation (objetiveBehaviour.enemyStateToAnimation);
			break;
		}
	}

	private void GenericThugAnimation(EnemyStateToAnimation state)
	{
		// Repeating the same state does nothing, so parameters change once per transition rather
		// than every frame.
		if (actualState == state) {
			return;
				}
				
		// A state with no case here, such as Melee, sets no parameters but is still stored in
		// actualState.
		switch (state) {
		case EnemyStateToAnimation.Patrol:
			ResetState();
			// Patrol walks at Speed 0.6 and Alert and Combat at 1.1. Every converter except
			// ObjectiveAnimation repeats these values.
			animator.SetFloat ("Speed", 0.6f);			
			break;
		case EnemyStateToAnimation.Alert:			
			ResetState();			
			animator.SetFloat ("Speed", 1.1f);
			// Only this converter plays the 'Alert' sound, once on entering the state.
			audioManager.Play2D("Alert");
			break;
		case EnemyStateToAnimation.Combat:
			ResetState();
			animator.SetFloat ("Speed", 1.1f);			
			animator.SetInteger ("CombatValue", 1);		
			break;
		case EnemyStateToAnimation.DieElectrocution:
			ResetState ();
			animator.SetBool("DieElectrocution",true);
			break;
		case EnemyStateToAnimation.DieProyectil:
			ResetState ();
			animator.SetBool("DieProyectil",true);
			break;
		case EnemyStateToAnimation.DieGarrote:
			ResetState ();
			animator.SetBool("DieGarrote",true);
			break;
		case EnemyStateToAnimation.DieKnife:
			ResetState ();
			animator.SetBool("DieKnife",true);
			// Speed is set after ResetState, so knife deaths run at 2 instead of the 0 the reset
			// leaves.
			animator.SetFloat ("Speed", 2f);
			break;
		// Shoot uses the same Speed and CombatValue as Combat and adds AttackShot on top.
		case EnemyStateToAnimation.Shoot:
			ResetState();
			animator.SetFloat ("Speed", 1.1f);
			animator.SetInteger ("CombatValue", 1);
			animator.SetBool ("AttackShot", true);
			break;
		case EnemyStateToAnimation.Rush:
			ResetState ();
			animator.SetBool ("AttackRush", true);
			break;
		// Explosion deaths reuse the DieProyectil bool for this type.
		case EnemyStateToAnimation.DieExplosion:
			ResetState ();
			animator.SetBool ("DieProyectil", true);
			break;


			
		}
		actualState = state;
	}

	/// <summary>
	/// Objectives handle only death states, and DieExplosion gets its own bool here. DieGarrote
	/// also sets _dieGarrote, so Update locks the controller dead on the next frame.
	/// </summary>
	private void ObjectiveAnimation(EnemyStateToAnimation state)
	{
		if (actualState == state) {
			return;
		}
		
		switch (state) {	
		case EnemyStateToAnimation.DieExplosion:
			ResetState ();
			animator.SetBool ("DieExplosion", true);
			break;
		case EnemyStateToAnimation.DieProyectil:
			ResetState ();
			animator.SetBool ("DieProyectil", true);
			break;
		case EnemyStateToAnimation.DieGarrote:
			ResetState ();
			animator.SetBool ("DieGarrote", true);
			_dieGarrote = true;
			break;
		case EnemyStateToAnimation.DieKnife:
			ResetState ();
			animator.SetBool ("DieKnife", true);
			break;
			
			
		}
		actualState = state;
	}

	private void HeavyThug1Animation(EnemyStateToAnimation state)
	{
		if (actualState == state) {
			return;
		}
		
		// Same mapping as the generic thug but without the Alert sound or the knife speed.
		// Explosion deaths reuse DieProyectil and log it.
		switch (state) {
		case EnemyStateToAnimation.Patrol:
			ResetState();
			animator.SetFloat ("Speed", 0.6f);			
			break;
		case EnemyStateToAnimation.Alert:			
			ResetState();			
			animator.SetFloat ("Speed", 1.1f);			
			break;
		case EnemyStateToAnimation.Combat:
			ResetState();
			animator.SetFloat ("Speed", 1.1f);			
			animator.SetInteger ("CombatValue", 1);		
			break;
		case EnemyStateToAnimation.DieElectrocution:
			ResetState ();
			animator.SetBool("DieElectrocution",true);
			break;
		case EnemyStateToAnimation.DieExplosion:
			ResetState ();
			animator.SetBool("DieProyectil",true);
			Debug.Log("Die proyectil");
			break;
		case EnemyStateToAnimation.DieProyectil:
			ResetState ();
			animator.SetBool("DieProyectil",true);
			break;
		case EnemyStateToAnimation.DieGarrote:
			ResetState ();
			animator.SetBool("DieGarrote",true);
			break;
		case EnemyStateToAnimation.DieKnife:
			ResetState ();
			animator.SetBool("DieKnife",true);
			break;
		case EnemyStateToAnimation.Shoot:
			ResetState();
			animator.SetFloat ("Speed", 1.1f);
			animator.SetInteger ("CombatValue", 1);
			animator.SetBool ("AttackShot", true);
			break;
		// Rush sets only AttackRush here, so Speed and CombatValue stay at the 0 left by
		// ResetState.
		case EnemyStateToAnimation.Rush:
			ResetState ();
			animator.SetBool ("AttackRush", true);
			break;
		}
		actualState = state;
	}

	private void Turret1Animation(EnemyStateToAnimation state)
	{
		if (actualState == state) {
			return;
		}
		
		// Matches the first heavy thug's mapping except that DieExplosion has no case, so that
		// state is stored without setting any death bool.
		switch (state) {
		case EnemyStateToAnimation.Patrol:
			ResetState();
			animator.SetFloat ("Speed", 0.6f);
			break;
		case EnemyStateToAnimation.Alert:
			ResetState();			
			animator.SetFloat ("Speed", 1.1f);			
			break;
		case EnemyStateToAnimation.Combat:
			ResetState();
			animator.SetFloat ("Speed", 1.1f);			
			animator.SetInteger ("CombatValue", 1);		
			break;
		case EnemyStateToAnimation.DieElectrocution:
			ResetState ();
			animator.SetBool("DieElectrocution",true);
			break;
		case EnemyStateToAnimation.DieProyectil:
			ResetState ();
			animator.SetBool("DieProyectil",true);
			break;
		case EnemyStateToAnimation.DieGarrote:
			ResetState ();
			animator.SetBool("DieGarrote",true);
			break;
		case EnemyStateToAnimation.DieKnife:
			ResetState ();
			animator.SetBool("DieKnife",true);
			break;
		case EnemyStateToAnimation.Shoot:
			ResetState();
			animator.SetFloat ("Speed", 1.1f);
			animator.SetInteger ("CombatValue", 1);
			animator.SetBool ("AttackShot", true);
			break;
		case EnemyStateToAnimation.Rush:
			ResetState ();
			animator.SetBool ("AttackRush", true);
			break;
		}
		actualState = state;				
	}

	private void HeavyThug2Animation(EnemyStateToAnimation state)
	{
		if (actualState == state) {
			return;
		}
		
		switch (state) {
		case EnemyStateToAnimation.Patrol:
			ResetState();
			animator.SetFloat ("Speed", 0.6f);			
			break;
		case EnemyStateToAnimation.Alert:			
			ResetState();			
			animator.SetFloat ("Speed", 1.1f);			
			break;
		case EnemyStateToAnimation.Combat:
			ResetState();
			animator.SetFloat ("Speed", 1.1f);			
			animator.SetInteger ("CombatValue", 1);		
			break;
		case EnemyStateToAnimation.DieElectrocution:
			ResetState ();
			animator.SetBool("DieElectrocution",true);
			break;
		case EnemyStateToAnimation.DieProyectil:
			ResetState ();
			animator.SetBool("DieProyectil",true);
			break;
		case EnemyStateToAnimation.DieExplosion:
			ResetState ();
			animator.SetBool("DieProyectil",true);
			break;
		case EnemyStateToAnimation.DieGarrote:
			ResetState ();
			animator.SetBool("DieGarrote",true);
			break;
		case EnemyStateToAnimation.DieKnife:
			ResetState ();
			animator.SetBool("DieKnife",true);
			break;
		case EnemyStateToAnimation.Shoot:
			ResetState();
			animator.SetFloat ("Speed", 1.1f);
			animator.SetInteger ("CombatValue", 1);
			animator.SetBool ("AttackShot", true);
			break;
		// Unlike the first heavy thug, Rush here keeps combat Speed and CombatValue 1 while
		// setting AttackRush.
		case EnemyStateToAnimation.Rush:
			ResetState();
			animator.SetFloat ("Speed", 1.1f);
			animator.SetInteger ("CombatValue", 1);
			animator.SetBool ("AttackRush", true);
			break;
		// Melee is handled only by this converter, the two dog converters and Drone2Animation.
		case EnemyStateToAnimation.Melee:
			ResetState();
			animator.SetFloat ("Speed", 1.1f);
			animator.SetInteger ("CombatValue", 1);
			animator.SetBool ("AttackMelee", true);
			break;
		}
		actualState = state;
	}

	private void dog1Animation(EnemyStateToAnimation state)
	{
		if (actualState == state) {
			return;
		}
		
		// The dog mapping matches the second heavy thug's, including Melee. DieExplosion reuses
		// DieProyectil and writes a log line.
		switch (state) {
		case EnemyStateToAnimation.Patrol:
			ResetState();
			animator.SetFloat ("Speed", 0.6f);
			break;
		case EnemyStateToAnimation.Alert:
			ResetState();			
			animator.SetFloat ("Speed", 1.1f);			
			break;
		case EnemyStateToAnimation.Combat:
			ResetState();
			animator.SetFloat ("Speed", 1.1f);			
			animator.SetInteger ("CombatValue", 1);		
			break;
		case EnemyStateToAnimation.DieExplosion:
			ResetState ();
			animator.SetBool("DieProyectil",true);
			Debug.Log("Die proyectil");
			break;
		case EnemyStateToAnimation.DieElectrocution:
			ResetState ();
			animator.SetBool("DieElectrocution",true);
			break;
		case EnemyStateToAnimation.DieProyectil:
			ResetState ();
			animator.SetBool("DieProyectil",true);
			break;
		case EnemyStateToAnimation.DieGarrote:
			ResetState ();
			animator.SetBool("DieGarrote",true);
			break;
		case EnemyStateToAnimation.DieKnife:
			ResetState ();
			animator.SetBool("DieKnife",true);
			break;
		case EnemyStateToAnimation.Shoot:
			ResetState();
			animator.SetFloat ("Speed", 1.1f);
			animator.SetInteger ("CombatValue", 1);
			animator.SetBool ("AttackShot", true);
			break;
		case EnemyStateToAnimation.Rush:
			ResetState();
			animator.SetFloat ("Speed", 1.1f);
			animator.SetInteger ("CombatValue", 1);
			animator.SetBool ("AttackRush", true);
			break;
		case EnemyStateToAnimation.Melee:
			ResetState();
			animator.SetFloat ("Speed", 1.1f);
			animator.SetInteger ("CombatValue", 1);
			animator.SetBool ("AttackMelee", true);
			break;
		}
		actualState = state;
	}

	private void dog2Animation(EnemyStateToAnimation state)
	{
		if (actualState == state) {
			return;
		}
		
		// Identical in every case to dog1Animation; the two are chosen separately by type.
		switch (state) {
		case EnemyStateToAnimation.Patrol:
			ResetState();
			animator.SetFloat ("Speed", 0.6f);
			break;
		case EnemyStateToAnimation.Alert:
			ResetState();			
			animator.SetFloat ("Speed", 1.1f);			
			break;
		case EnemyStateToAnimation.Combat:
			ResetState();
			animator.SetFloat ("Speed", 1.1f);			
			animator.SetInteger ("CombatValue", 1);		
			break;
		case EnemyStateToAnimation.DieExplosion:
			ResetState ();
			animator.SetBool("DieProyectil",true);
			Debug.Log("Die proyectil");
			break;
		case EnemyStateToAnimation.DieElectrocution:
			ResetState ();
			animator.SetBool("DieElectrocution",true);
			break;
		case EnemyStateToAnimation.DieProyectil:
			ResetState ();
			animator.SetBool("DieProyectil",true);
			break;
		case EnemyStateToAnimation.DieGarrote:
			ResetState ();
			animator.SetBool("DieGarrote",true);
			break;
		case EnemyStateToAnimation.DieKnife:
			ResetState ();
			animator.SetBool("DieKnife",true);
			break;
		case EnemyStateToAnimation.Shoot:
			ResetState();
			animator.SetFloat ("Speed", 1.1f);
			animator.SetInteger ("CombatValue", 1);
			animator.SetBool ("AttackShot", true);
			break;
		case EnemyStateToAnimation.Rush:
			ResetState();
			animator.SetFloat ("Speed", 1.1f);
			animator.SetInteger ("CombatValue", 1);
			animator.SetBool ("AttackRush", true);
			break;
		case EnemyStateToAnimation.Melee:
			ResetState();
			animator.SetFloat ("Speed", 1.1f);
			animator.SetInteger ("CombatValue", 1);
			animator.SetBool ("AttackMelee", true);
			break;
		}
		actualState = state;
	}
	private void Drone1Animation(EnemyStateToAnimation state)
	{
		if (actualState == state) {
			return;
		}
		
		// Drone1Animation has no Melee case, and its Rush, like the first heavy thug's, leaves
		// Speed and CombatValue at 0.
		switch (state) {
		case EnemyStateToAnimation.Patrol:
			ResetState();
			animator.SetFloat ("Speed", 0.6f);
			break;
		case EnemyStateToAnimation.Alert:
			ResetState();			
			animator.SetFloat ("Speed", 1.1f);			
			break;
		case EnemyStateToAnimation.Combat:
			ResetState();
			animator.SetFloat ("Speed", 1.1f);			
			animator.SetInteger ("CombatValue", 1);		
			break;
		case EnemyStateToAnimation.DieExplosion:
			ResetState ();
			animator.SetBool("DieProyectil",true);
			Debug.Log("Die proyectil");
			break;
		case EnemyStateToAnimation.DieElectrocution:
			ResetState ();
			animator.SetBool("DieElectrocution",true);
			break;
		case EnemyStateToAnimation.DieProyectil:
			ResetState ();
			animator.SetBool("DieProyectil",true);
			break;
		case EnemyStateToAnimation.DieGarrote:
			ResetState ();
			animator.SetBool("DieGarrote",true);
			break;
		case EnemyStateToAnimation.DieKnife:
			ResetState ();
			animator.SetBool("DieKnife",true);
			break;
		case EnemyStateToAnimation.Shoot:
			ResetState();
			animator.SetFloat ("Speed", 1.1f);
			animator.SetInteger ("CombatValue", 1);
			animator.SetBool ("AttackShot", true);
			break;
		case EnemyStateToAnimation.Rush:
			ResetState ();
			animator.SetBool ("AttackRush", true);
			break;
		}
		actualState = state;
	}

	private void Drone2Animation(EnemyStateToAnimation state)
	{
		if (actualState == state) {
			return;
		}
		
		// Follows the dog mapping, with Melee and full combat parameters on Rush.
		switch (state) {
		case EnemyStateToAnimation.Patrol:
			ResetState();
			animator.SetFloat ("Speed", 0.6f);
			break;
		case EnemyStateToAnimation.Alert:
			ResetState();			
			animator.SetFloat ("Speed", 1.1f);			
			break;
		case EnemyStateToAnimation.Combat:
			ResetState();
			animator.SetFloat ("Speed", 1.1f);			
			animator.SetInteger ("CombatValue", 1);		
			break;
		case EnemyStateToAnimation.DieExplosion:
			ResetState ();
			animator.SetBool("DieProyectil",true);
			Debug.Log("Die proyectil");
			break;
		case EnemyStateToAnimation.DieElectrocution:
			ResetState ();
			animator.SetBool("DieElectrocution",true);
			break;
		case EnemyStateToAnimation.DieProyectil:
			ResetState ();
			animator.SetBool("DieProyectil",true);
			break;
		case EnemyStateToAnimation.DieGarrote:
			ResetState ();
			animator.SetBool("DieGarrote",true);
			break;
		case EnemyStateToAnimation.DieKnife:
			ResetState ();
			animator.SetBool("DieKnife",true);
			break;
		case EnemyStateToAnimation.Shoot:
			ResetState();
			animator.SetFloat ("Speed", 1.1f);
			animator.SetInteger ("CombatValue", 1);
			animator.SetBool ("AttackShot", true);
			break;
		case EnemyStateToAnimation.Rush:
			ResetState();
			animator.SetFloat ("Speed", 1.1f);
			animator.SetInteger ("CombatValue", 1);
			animator.SetBool ("AttackRush", true);
			break;
		case EnemyStateToAnimation.Melee:
			ResetState();
			animator.SetFloat ("Speed", 1.1f);
			animator.SetInteger ("CombatValue", 1);
			animator.SetBool ("AttackMelee", true);
			break;
		}
		actualState = state;
	}


	/// <summary>
	/// Raises AnyState and zeroes Speed, CombatValue and the attack and Patrol flags, so values
	/// from the previous state do not carry over. It leaves the Die bools untouched, so within this
	/// class a death bool stays true once set.
	/// </summary>
	private void ResetState()
	{
		animator.SetBool("AnyState",true);
		animator.SetFloat ("Speed", 0);
		animator.SetInteger ("CombatValue", 0);
		animator.SetBool ("AttackShot", false);
		animator.SetBool ("Patrol", false);
		animator.SetBool ("AttackRush", false);
		animator.SetBool ("AttackMelee", false);

	}

}
