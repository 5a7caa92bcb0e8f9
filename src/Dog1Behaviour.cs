/*
 * Runs one dog enemy's turn-based melee attack each frame. It first stops on death, pause, the
 * bomb effect or a missing target, then faces the target and fixes how many actions it gets. It
 * then either rushes to within one unit or plays an attack whose timing comes from animation
 * events read through MyEventListener. The 'Attack' event applies damage once per action through
 * Hit. The 'End' event either hands the turn to BattleController or spends one of the remaining
 * Turns.
 */
using UnityEngine;

public class Dog1Behaviour : EnemyBehavoiur {

	public GameObject hitEffect;
	public float timeEffect;
	private bool isLookTarget = false;

	void Update () 
	{		
		// State and actions are refreshed before any early return, so they keep updating while the
		// dog is dead, paused or idle.
		state = GetActualState ();		
		UpdateActions ();

		// A target on layer 0, Unity's Default layer, ends the battle for this dog and leaves it
		// in the combat animation.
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
			// Losing the target gives movement back to the path follower and clears Turns, so the
			// next engagement counts its actions again.
			GetComponent<LocalPathFollower>().enabled = true;
			BattleAgent.OnBattleExit ();
			Turns = 0;
			return;
		} 


		//Cuando empieza la pelea, mira al jugador
		GetComponent<LocalPathFollower> ().enabled = false;
			
		if (!BattleAgent.MyTurn || Vision.Waiting) 
		{			
			return;
		}

		isLookTarget = true;
		// The ray starts at height 1 over the dog's x and z and runs VisionRange along its facing.
		// With no hit on toViewMask the dog only turns toward the target and tries again on a
		// later frame.
		var fwd = transform.TransformDirection (Vector3.forward);

		//Cuando tiene el foco de vista tapado o la IA esta en otra dimencion
		if (!Physics.Raycast (new Vector3(transform.position.x,1f,transform.position.z), fwd, Vision.VisionRange, Vision.toViewMask) ) 
		{
			LookAt(Vision.Target);
			isLookTarget = false;
			return;
		} 
				
		LookAt(Vision.Target);
		// Turns is chosen once per engagement: 1 action if the target is looking at this dog, 2 if
		// not. An unaware target therefore takes two attacks before the turn passes.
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
		Debug.DrawLine (new Vector3(transform.position.x,1f,transform.position.z), Vision.Target.position, Color.green);
		
		
		if (!Vision.Target || !isLookTarget ) 
		{
			return;
		} 
		//Cuando empieza la pelea		
		if (!Fighting) 
		{			
			// Starting an action tells the target who is attacking it and clears AtackDone, so the
			// next 'Attack' event can hit once.
			if (BattleAgent.MyTurn) 
			{
				Vision.Target.SendMessage ("SetTarget", transform);
				Fighting = true;
				AtackDone = false;

				
			}
			return;
		}


		// While Rush is set the dog moves forward at 1.5 times the path speed until it is within 1
		// unit, and it marks ApplyRushDamage so the next Hit uses Attack2_Damage. At speed 4 that
		// is 6 units per second.
		if (Rush) 
		{
			float distance = Vector3.Distance (Vision.Target.position, transform.position);
						
			//Cuando el Perro camina hacia el objetivo para realizar un ataque especial.
			if (distance > 1.0f) 
			{
				transform.Translate (Vector3.forward * Time.deltaTime * PathFollower.Speed * 1.5f);
			} 
			else 
			{				
				Rush = false;
			}
			ApplyRushDamage = true;
			return;
		}

		//Loop combat

		if (MyEventListener.Event == "Attack" || MyEventListener.Event == "End") 
		{
			// AtackDone stops an 'Attack' event that lasts several frames from hitting more than
			// once.
			if(!AtackDone)
			{
				if(MyEventListener.Event == "Attack")
				{
					Hit();
					audioManager.Play2D("Shoot");					
					AtackDone = true;
					SetWhoHurtMeToTarget();
				}
			}
			Attack = false;

			if(MyEventListener.Event == "End")
			{
				// Clearing the event stops the same 'End' from being read again next frame. With
				// Turns 1 the turn passes; otherwise one action is spent and the next frame starts
				// a new one.
				if(Turns == 1)
				{
					MyEventListener.Event = string.Empty;
					Fighting = false;
					BattleController.SwithTurn ();
				}
				else
				{	
					MyEventListener.Event = string.Empty;
					Fighting = false;
					Turns --;
				}
			}

			
		} 
		else 
		{
			// Attack stays true until an event arrives, which keeps the attack animation playing
			// until it raises one.
			Attack = true;
		}
	}



	#region PERRO_1_ATAQUES

	private void Hit ()
	{		
		float damage;
		// Damage is read from the current level's table for this enemy name. A rush hit reads
		// Attack2_Damage and then clears ApplyRushDamage; a plain hit reads Attack1_Damage.
		if (ApplyRushDamage) {
						damage = GameManager.AA.Levels [GameManager.AA.ActualLevelID].EnemyValues [EnemyName] ["Attack2_Damage"];

				} else {
						damage = GameManager.AA.Levels [GameManager.AA.ActualLevelID].EnemyValues [EnemyName] ["Attack1_Damage"];

				}
		// The messages use DontRequireReceiver, so a target without these handlers raises no
		// error.
		Vision.Target.gameObject.SendMessage ("DieIdentify", 0, SendMessageOptions.DontRequireReceiver);
		Vision.Target.gameObject.SendMessage ("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
		Vision.Target.gameObject.SendMessage ("SetWhoHurtMe", "Melee", SendMessageOptions.DontRequireReceiver);		
		ApplyRushDamage = false;
		if(hitEffect)
		{
			// The particle effect waits timeEffect seconds and spawns from the 'Particles' pool
			// half a unit above the target.
			Invoke("HitEffect",timeEffect);
		}
	}

	private void HitEffect()
	{		
		PoolManager.Pools["Particles"].Spawn(hitEffect, Vision.Target.transform.position + new Vector3(0,0.5f,0), Quaternion.identity);
	}
	#endregion
}
