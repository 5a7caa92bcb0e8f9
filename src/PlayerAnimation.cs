/*
 * Each frame this copies the character state from the sibling AgentABehaviour and drives the
 * Animator from it, but only when the state has changed since the last applied one. On a change it
 * first clears every animator parameter and then sets the single parameter that matches the new
 * state. For Die, the parameter depends on the WhoHurtMe string. For Shoot, it depends on the
 * current weapon ID read from GameManager. Start must have cached agentBehaviour before Update
 * reads it.
 */
using UnityEngine;

public class PlayerAnimation : MonoBehaviour {

	private AgentABehaviour agentBehaviour;
	public Animator animator;
	public CharacterAudioManager audioManager;
	private int WeaponID;
	
	/// <summary>
	/// Both fields start as Die, so a character whose first state is Die sees no change and gets no
	/// death flag until its state leaves Die and returns.
	/// </summary>
	public CharacterStates newAnimationState = CharacterStates.Die;
	public CharacterStates currentAnimationState = CharacterStates.Die;
	
	// Use this for initialization
	void Start () {
		agentBehaviour = GetComponent<AgentABehaviour>();
		// This replaces any value assigned in the Inspector with the sibling component.
		audioManager = GetComponent<CharacterAudioManager>();
	}
	
	// Update is called once per frame
	void Update () {
		// The state is polled every frame, but anim() only does work when it differs from
		// currentAnimationState.
		newAnimationState = agentBehaviour.CharacterState;
		anim();
	}
	
	public void anim(){
		if (newAnimationState != currentAnimationState) {
			// Clearing first leaves only the flag set below as true. For example, going from Run
			// to Kick leaves Speed at 0 and only AttackKick true.
			ResetAgentAnimations();
			
			switch (newAnimationState) {
				//El personaje esta quietos sin accion
			case CharacterStates.Idle_Standar:
				animator.SetFloat ("Speed", 0);
				break;

				//-------------------------------------------------------
				//El personaje plantea una mina (MISION PLANTA MINAS)
			case CharacterStates.Planting_Mine:
				animator.SetBool("AttackMine", true );
				break;

				//-------------------------------------------------------
				//El personaje se pone una mascara (MISION COLOCAR MASCARAS)
			case CharacterStates.MaskPut:
				animator.SetBool("MaskPut", true );
				break;

				//-------------------------------------------------------
				//El personaje se quita una mascara (MISION QUITAR MASCARAS)
			case CharacterStates.MaskRemove:
				animator.SetBool("MaskRemove", true );
				break;

				//-------------------------------------------------------
				//El personaje se mueve caminando.
			case CharacterStates.Walk:
				animator.SetFloat ("Speed", 0.6f);
				break;
				
			case CharacterStates.Run:
				animator.SetFloat ("Speed", 1.1f);
				break;
				
			case CharacterStates.Idle_Combat:
				animator.SetFloat ("Speed", 0);
				break;
				
			case CharacterStates.Die:
				// A name not listed below sets no death flag, so only the cleared values remain.
				string weapon = agentBehaviour.WhoHurtMe;
				switch(weapon){
					case "Pistol":
						animator.SetBool("DieProyectil", true );
						break;
					case "Throwknife":        
						animator.SetBool("DieProyectil", true );
						break;
					case "AssaultRifle":       
						animator.SetBool("DieProyectil", true );
						break;
					case "RPG":              
						animator.SetBool("DieProyectil", true );
						break;
					case "PisoElectrico":    
						animator.SetBool("DiePisoElectrico", true );
						break;
					case "Melee":            
						animator.SetBool("DieMelee", true );
						break;
				}
				break;
			    
			case CharacterStates.Throwing_Grenade:
				animator.SetBool("AttackGrenade", true );
				break;

			case CharacterStates.AttackGarrote:
				animator.SetBool("AttackGarrote", true );
				break;
			    
			case CharacterStates.AttackGarroteKick:
				animator.SetBool("AttackKickGarrote", true );
				break;
			    
			case CharacterStates.Shoot:
				 // The ID is taken from GameManager's player, not from agentBehaviour. IDs 5, 6
				 // and 7 all map to AttackGrenade, while ID 4 and unlisted IDs set nothing.
				 WeaponID = GameManager.AA.Player.ActualWeapon.ID;
				switch(WeaponID){
					case 0:
						animator.SetBool("AttackPistol", true );
						break;
					case 1:
						animator.SetBool("AttackKnife", true );
						break;
					case 2:
						animator.SetBool("AttackRifle", true );
						break;
					case 3:
						animator.SetBool("AttackRPG", true );
						break;
					case 4:
						break;
					case 5:
						animator.SetBool("AttackGrenade", true );
						break;
					case 6:
						animator.SetBool("AttackGrenade", true );
						break;
					case 7:
						animator.SetBool("AttackGrenade", true );
						break;
				}
				break;
			case CharacterStates.Kick:
				animator.SetBool("AttackKick", true );
				break;
			}
			// The state is stored after the switch so it is not reapplied next frame. A state
			// missing from the switch still counts as applied.
			currentAnimationState = newAnimationState;
		}
	}
	//Reset todas las animaciones del agente
	public void ResetAgentAnimations(){
		// This runs before each state change and sets Speed to 0 and every bool used in anim() to
		// false.
		animator.SetFloat ("Speed", 0);
		animator.SetBool("DieProyectil", false);
		animator.SetBool("DieMelee", false);
		animator.SetBool("AttackMine", false);
		animator.SetBool("DieProyectil", false);
		animator.SetBool("AttackGrenade", false);
		animator.SetBool("AttackGarrote", false);
		animator.SetBool("AttackRPG", false);
		animator.SetBool("AttackRifle", false);
		animator.SetBool("AttackPistol", false);
		animator.SetBool("AttackKnife", false);
		animator.SetBool("MaskPut", false);
        animator.SetBool("MaskRemove", false);
        animator.SetBool("DiePisoElectrico", false);
        animator.SetBool("AttackKickGarrote", false);
		animator.SetBool("AttackGarrote", false);
		animator.SetBool("AttackKick", false);
	}
}
