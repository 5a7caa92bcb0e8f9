/*
 * Drives a heavy thug whose actions are timed by clocks instead of animation events. When its turn
 * comes and it is not fighting, it fires Shoot at once and holds Attack for 0.15 s. It then waits
 * BattleController.TurnDuration before ending the action, and passes the turn when Turns is 1 or
 * starts another shot otherwise. The facing raycast and LookAt run on every frame that has a
 * target, whether or not it is this enemy's turn.
 */
using UnityEngine;

public class HeavyThug1Behaviour : EnemyBehavoiur
{
	public Transform weapon;

	// Time to fight
	private float figthIntervalAnim = 0;
	/// <summary>
	/// Time waited after the animation phase; it is reset only when an action ends.
	/// </summary>
	private float figthIntervalTurn = 0;

	#region Lifecycle

	void Update()
	{
		state = GetActualState();
		UpdateActions();

		if (Health <= 0 || state == EnemyState.DieGarrote)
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

		if (!BattleAgent.MyTurn)
		{
			figthIntervalAnim = 0;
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

				Debug.DrawLine(transform.position, Vision.Target.position, Color.green);
			}
			else
			{
				LookAt(Vision.Target);
			}
		}

		if (!Fighting)
		{
			if (BattleAgent.MyTurn)
			{
				Vision.Target.SendMessage("SetTarget", transform, SendMessageOptions.DontRequireReceiver);
				Fighting = true;
				SetWhoHurtMeToTarget();
				Shoot();
			}
		}
		else
		{
			// With TurnDuration 1 and Turns 2, the thug shoots, holds Attack for 0.15 s and waits
			// 1 s. It then shoots again and waits the same again before passing the turn, about
			// 2.3 s in all.
			if (figthIntervalAnim >= 0.15f)
			{
				Attack = false;

				if (figthIntervalTurn >= BattleController.TurnDuration)
				{
					if (Turns == 1)
					{
						figthIntervalAnim = 0;
						figthIntervalTurn = 0;
						Fighting = false;
						BattleController.SwithTurn();
					}
					else
					{
						// With an action left, the next frame fights again on this turn.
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

		Vision.Target.gameObject.SendMessage("DieIdentify", 0, SendMessageOptions.DontRequireReceiver);
		Vision.Target.gameObject.SendMessage("SetWhoHurtMe", baseWeapon.WeaponName.ToString(), SendMessageOptions.DontRequireReceiver);
		Vision.Target.gameObject.SendMessage("ApplyDamage", GameManager.AA.Levels[GameManager.AA.ActualLevelID].EnemyValues[EnemyName]["Attack1_Damage"], SendMessageOptions.DontRequireReceiver);
	}

	#endregion
}
