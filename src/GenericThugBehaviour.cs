/*
 * Drives a shooting thug each frame from the base class's state and from the animation event names
 * it reads through MyEventListener. On this enemy's turn it sets itself as the target's target and
 * starts fighting. Attack then stays true until the animation reports Attack, which fires Shoot
 * once per action. The End event clears the event and either passes the turn or, with Turns at 2,
 * lowers Turns so that another action starts.
 */
using UnityEngine;

public class GenericThugBehaviour : EnemyBehavoiur
{
	public Transform weapon;


	#region Lifecycle

	void Update()
	{
		State = GetActualState();
		UpdateActions();

		if (Health <= 0)
		{
			BattleAgent.OnBattleExit();
			return;
		}
		else if(GamePlayManager.InGameScreen == InGameScreens.Tactic)
		{
			EnemyStateToAnimation = EnemyStateToAnimation.Combat;
			return;
		}
		else if (UnderBombeffect)
		{
			return;
		}

		if (!Vision.Target)
		{
			GetComponent<LocalPathFollower>().enabled = true;
			BattleAgent.OnBattleExit();
			Turns = 0;
		}
		else
		{
			// STOP
			GetComponent<LocalPathFollower>().enabled = false;

			// LOOK AT TARGET
			if (BattleAgent.MyTurn && !Vision.Waiting)
			{
				Vector3 forward = transform.TransformDirection(Vector3.forward);
				
				if (Physics.Raycast(new Vector3(transform.position.x, 1, transform.position.z), forward, Vision.VisionRange, Vision.toViewMask))
				{
					LookAt(Vision.Target);
					if (Turns == 0)
					{
						if (Vision.TargetLookingMe(Vision.Target))
						{
							Turns = 1;
						}
						else
						{
							Turns = 2;
						}
					}
				}
				else
				{
					LookAt(Vision.Target);
				}
			}
			else
			{
				return;
			}
		}

		if (Vision.Target)
		{
			if (!Fighting)
			{
				if (BattleAgent.MyTurn)
				{
					Vision.Target.SendMessage("SetTarget", transform, SendMessageOptions.DontRequireReceiver);
					AtackDone = false;
					Fighting = true;
				}
			}
			else
			{
				// Until an event arrives, Attack stays true, so UpdateActions shows the Shoot
				// animation.
				if (MyEventListener.Event == "Attack" || MyEventListener.Event == "End")
				{
					// AtackDone allows one shot per action even when the Attack event is seen on
					// several frames. Only a Pistola plays a sound here.
					if (!AtackDone)
					{
						if (MyEventListener.Event == "Attack")
						{
							Shoot();
							
							switch (weapon.name)
							{
								case "Pistola":
									audioManager.Play2D("Shoot");
									break;
							}
							
							AtackDone = true;
							SetWhoHurtMeToTarget();
						}
					}
					
					Attack = false;
					
					if (MyEventListener.Event == "End")
					{
						if (Turns == 1)
						{
							// Clearing the event makes the next action wait for fresh Attack and
							// End events.
							MyEventListener.Event = string.Empty;
							Fighting = false;
							BattleController.SwithTurn();
						}
						else
						{
							MyEventListener.Event = string.Empty;
							Fighting = false;
							Turns--;
						}
					}
				}
				else
				{
					Attack = true;
				}
			}
		}
	}





	#endregion

	#region Other Methods
	// Shoot
	void Shoot()
	{
		Base_Weapon baseWeapon = weapon.GetComponent<WeaponManager>().base_weapon;
		Vector3 targetPosition = Vision.Target.position;
		Vector3 shootDirection = (targetPosition - baseWeapon.ShootPoint.position).normalized;

		if (baseWeapon.effectName != null)
		{
			//Create new shoot effect
			PoolManager.Pools["Particles"].Spawn(baseWeapon.effectName, baseWeapon.ShootPoint.position, Quaternion.LookRotation(shootDirection));
		}

		// The weapon name reaches the target before ApplyDamage, so the target's damage handling
		// already sees which weapon hit it. The damage is Attack1_Damage from the level table.
		Vision.Target.gameObject.SendMessage("DieIdentify", 0, SendMessageOptions.DontRequireReceiver);
		Vision.Target.gameObject.SendMessage("SetWhoHurtMe", baseWeapon.WeaponName.ToString(), SendMessageOptions.DontRequireReceiver);
		Vision.Target.gameObject.SendMessage("ApplyDamage", GameManager.AA.Levels[GameManager.AA.ActualLevelID].EnemyValues[EnemyName]["Attack1_Damage"], SendMessageOptions.DontRequireReceiver);
	}


	#endregion
}
