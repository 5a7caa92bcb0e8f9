/*
 * Drives a drone enemy that fights by shooting. Each frame it turns toward the target until its
 * forward ray hits, then fixes its action count and enters battle. On its turn it sends 'Shoot' to
 * its weapon once per action. Two timers pace each action: the first 0.15 seconds keep the attack
 * animation on, then it waits TurnDuration before the action ends. State and actions are refreshed
 * at the end of Update, after the combat logic.
 */
using UnityEngine;

public class Drone1Behaviour : EnemyBehavoiur {

	public Transform weapon;

	private float figthIntervalAnim;
	private float figthIntervalTurn;

	void Update () 
	{
		if (GamePlayManager.InGameScreen == InGameScreens.Tactic) 
		{			
			EnemyStateToAnimation = EnemyStateToAnimation.Combat;
			return;
		}

		//En la patada de kung-fu
		if (UnderBombeffect)
			return;
			
		if (!BattleAgent.MyTurn) 
		{
			// Outside its turn the animation timer restarts, so the next action begins with the
			// attack animation.
			figthIntervalAnim = 0;
		}
			
		if (!Vision.Target) 
		{
			BattleAgent.OnBattleExit ();
			Turns = 0;
		} 
		else 
		{
			
			Vector3 direction = Vision.Target.position - transform.position;
			Quaternion toRotation = Quaternion.LookRotation(direction);
			// The target rotation keeps the current x and z components and takes y and w from the
			// look rotation. It is blended in at rate 5 per second, and only while the ray misses.
			toRotation = new Quaternion(transform.rotation.x,toRotation.y,transform.rotation.z,toRotation.w);

			
			var fwd = transform.TransformDirection (Vector3.forward);
			if (!Physics.Raycast (new Vector3(transform.position.x,1,transform.position.z), fwd, Vision.VisionRange, Vision.toViewMask))
			{	
				transform.rotation = Quaternion.Lerp(transform.rotation,toRotation, Time.deltaTime * 5);
			} 
			else 
			{
			
				//Loop for turns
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

				BattleAgent.OnBattleEnter();
				Debug.DrawLine (transform.position, Vision.Target.position, Color.green);
			}
			
			
		}

		if (!Fighting) 
		{
			if (BattleAgent.MyTurn) 
			{
				Fighting = true;
				SetWhoHurtMeToTarget();
				// The weapon is sent Attack1_Damage for the current level; the drone itself
				// applies no damage.
				weapon.SendMessage("Shoot",GameManager.AA.Levels [GameManager.AA.ActualLevelID].EnemyValues [EnemyName] ["Attack1_Damage"], SendMessageOptions.DontRequireReceiver);				
			}
		} 
		else 
		{			
			if (figthIntervalAnim >= 0.15f) 
			{				
				Attack = false;
				
				// With TurnDuration 1 an action lasts about 1.15 seconds. SetTarget reaches the
				// target only when the last action ends and the turn passes.
				if (figthIntervalTurn >= BattleController.TurnDuration) 
				{

						if (Turns == 1) {
							figthIntervalAnim = 0;
							figthIntervalTurn = 0;
							Fighting = false;
							Vision.Target.SendMessage ("SetTarget", transform);
							BattleController.SwithTurn ();
						} else {
							// With an action left, the next frame shoots again on this turn.
							figthIntervalAnim = 0;
							figthIntervalTurn = 0;
							Fighting = false;
							Turns--;
						}
				} 
				else 
				{
					figthIntervalTurn += Time.deltaTime;
				}
			} 
			else 
			{
				Attack = true;
				figthIntervalAnim += Time.deltaTime;
			}
		}	
		
		state = GetActualState ();		
		state = GetActualState ();

		UpdateActions ();
	}	
}
