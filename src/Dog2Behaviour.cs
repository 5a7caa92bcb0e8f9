/*
 * Runs a second dog enemy whose action comes in two forms, timed by its own fightTimer instead of
 * animation events. It uses the same gating, facing and turn-count setup as the first dog. A rush
 * closes to within one unit at three times the path speed, lands one Attack2_Damage hit at
 * attackTime and ends the action at endTime. Without a rush, Hit starts ExplosionFX once. That
 * coroutine fades the body's rim shader, damages the target with Attack1_Damage and then damages
 * this dog itself.
 */
using UnityEngine;
using System.Collections;

public class Dog2Behaviour : EnemyBehavoiur {

	public GameObject hitEffect;
	public float timeEffect;
	private bool isLookTarget = false;

	public float attackTime;
	public float endTime;
	/// <summary>
	/// Seconds elapsed in the current action. It is reset to 0 only when a rush action ends.
	/// </summary>
	private float fightTimer = 0;

	public GameObject body;
	public Material material;

	/// <summary>
	/// Set once the explosion coroutine has started, so later Hit calls do not start it again.
	/// </summary>
	private bool isMelee = false;
		
	void Update () 
	{		
		state = GetActualState ();		
		UpdateActions ();

		if (Vision.Target && Vision.Target.gameObject.layer == 0) 
		{
			EnemyStateToAnimation = EnemyStateToAnimation.Combat;
			BattleAgent.OnBattleExit();
			return;
		}

		//Cuando se muere la IA de la bomba de spray
		if (Health <= 0 || state == EnemyState.DieGarrote) 
		{
			
			BattleAgent.OnBattleExit();
			return;
		}
	
		 
		//Cuando se pausa el juego
		if (GamePlayManager.InGameScreen == InGameScreens.Tactic) 
			{
				EnemyStateToAnimation = EnemyStateToAnimation.Combat;
				return;
			}
		
		//En la patada de kung-fu
		if (UnderBombeffect)
			return;
			
		//Cuando la IA por alguna razon no tiene objetivo
		if (!Vision.Target) 
		{
			GetComponent<LocalPathFollower>().enabled = true;
			BattleAgent.OnBattleExit ();
			Turns = 0;
			return;
		} 


		//Cuando empieza la pelea, mira al jugador
		GetComponent<LocalPathFollower> ().enabled = false;
			
		// Outside its turn, or while Vision is waiting, the dog keeps its path follower off and
		// does nothing more this frame.
		if (!BattleAgent.MyTurn || Vision.Waiting) 
		{			
			return;
		}

		isLookTarget = true;
		var fwd = transform.TransformDirection (Vector3.forward);

		//Cuando tiene el foco de vista tapado o la IA esta en otra dimencion
		if (!Physics.Raycast (new Vector3(transform.position.x,1f,transform.position.z), fwd, Vision.VisionRange, Vision.toViewMask) ) 
		{
			LookAt(Vision.Target);
			isLookTarget = false;
			return;
		} 
				
		LookAt(Vision.Target);
		// As with the first dog, an unaware target gives two actions and an alert one gives a
		// single action.
		if (Turns == 0) 
		{
			if(Vision.TargetLookingMe(Vision.Target))
			{
				Turns = 1;
			}
			else
			{
				Turns = 2;
			}
		}
		
		
		if (!Vision.Target || !isLookTarget ) 
		{
			return;
		} 
		//Cuando empieza la pelea		
		if (!Fighting) 
		{			
			if (BattleAgent.MyTurn) 
			{
				Vision.Target.SendMessage ("SetTarget", transform);
				Fighting = true;
				AtackDone = false;

				
			}
			return;
		}


		if (Rush) 
		{
			float distance = Vector3.Distance (Vision.Target.position, transform.position);
						
			//Cuando el Perro camina hacia el objetivo para realizar un ataque especial.
			if (distance > 1.0f) 
			{
				// The factor here is 3 against 1.5 for the first dog. At speed 4 that is 12 units
				// per second until within 1 unit.
				transform.Translate (Vector3.forward * Time.deltaTime * PathFollower.Speed * 3f);
			} 
			else 
			{				
				Rush = false;
			}
			ApplyRushDamage = true;
			return;
		}

		//Loop combat
		fightTimer += Time.deltaTime;
		
		// The attack animation flag is on only during the first attackTime seconds of the action.
		if (fightTimer < attackTime) {
						Attack = true;
				} else {
						Attack = false;
				}

		if (ApplyRushDamage) {
						// Example with attackTime 0.5 and endTime 1.2: the first frame at or past
						// 0.5 hits once. The end branch is reached only after that hit, from 1.2
						// on. It then passes the turn or spends one action, and clears the timer
						// and the rush flag.
						if (fightTimer >= attackTime && !AtackDone) {
								Hit ();								
								AtackDone = true;
								SetWhoHurtMeToTarget();
						} else if (fightTimer >= endTime) {
								if (Turns == 1) {
										BattleController.SwithTurn ();
								} else {
										Turns--;
								}
								ApplyRushDamage = false;
								Fighting = false;
								fightTimer = 0;
						}
				} else {
						// Without a rush this runs every frame; isMelee inside Hit limits it to
						// one explosion.
						Hit ();
				}
		

		
	}



	#region PERRO_2_ATAQUES

	private void Hit ()
	{		
		if (ApplyRushDamage)
		{
			// A rush hit plays the 'Shoot' sound and spawns the hit effect 0.8 units above this
			// dog's own position, not the target's.
			float damage = GameManager.AA.Levels [GameManager.AA.ActualLevelID].EnemyValues [EnemyName] ["Attack2_Damage"];
			Vision.Target.gameObject.SendMessage ("DieIdentify", 0, SendMessageOptions.DontRequireReceiver);
			Vision.Target.gameObject.SendMessage ("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
			Vision.Target.gameObject.SendMessage ("SetWhoHurtMe", "Melee", SendMessageOptions.DontRequireReceiver);	
			
			if(hitEffect)
			{
				Invoke("HitEffect",timeEffect);
			}

			audioManager.Play2D("Shoot");		
		}
		else
		{
			if(!isMelee)
			{
				StartCoroutine(ExplosionFX(1.5f));
				isMelee = true;
			}
			
		}
	}

	private void HitEffect()
	{		
		PoolManager.Pools["Particles"].Spawn(hitEffect, transform.position + new Vector3(0,0.8f,0), Quaternion.identity);
	}

	/// <summary>
	/// The rim power falls by 5 per second for t seconds. With t at 1.5 it drops by about 7.5 from
	/// the material's starting value before the blast.
	/// </summary>
	private IEnumerator ExplosionFX(float t)
	{
		body.renderer.material = material;
		float rimPower = body.renderer.material.GetFloat("_RimPower");
		while(t > 0)
		{
			rimPower -= Time.deltaTime * 5;
			body.renderer.material.SetFloat("_RimPower",rimPower);
			t -= Time.deltaTime;
			yield return null;
		}
		audioManager.Play2D("Exploding");		
		float damage = GameManager.AA.Levels [GameManager.AA.ActualLevelID].EnemyValues [EnemyName] ["Attack1_Damage"];
		Vision.Target.gameObject.SendMessage ("DieIdentify", 0, SendMessageOptions.DontRequireReceiver);
		Vision.Target.gameObject.SendMessage ("ApplyDamage", damage , SendMessageOptions.DontRequireReceiver);
		Vision.Target.gameObject.SendMessage ("SetWhoHurtMe", "Melee", SendMessageOptions.DontRequireReceiver);
		// After damaging the target, the dog records 'Explosion' as its own cause of harm and
		// deals 100 damage to itself.
		WhoHurtMe = "Explosion";
		ApplyDamage(100);
		
	}	

	#endregion
}
