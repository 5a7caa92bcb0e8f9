/*
 * Runs a drone enemy each frame: after the base class picks a state and an animation, the drone
 * stops walking its path, turns to the target and, on its turn, either rushes in and strikes or
 * blows itself up. UpdateActions runs first each frame and decides which one happens. Inside
 * Attack_1 range it clears Rush, so the fight falls through to the explosion. In Attack_2 range it
 * sets Rush, so the drone charges. Turns, Fighting, Rush and ApplyRushDamage live in the base
 * class and carry an action across frames, while fightTimer times the strike and the end of each
 * action.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Drone2Behaviour : EnemyBehavoiur
{
	public GameObject hitEffect;
	public GameObject body;
	/// <summary>
	/// Seconds after the rush at which the strike lands; the Attack flag stays on until then.
	/// </summary>
	public float attackTime;
	/// <summary>
	/// Seconds after the rush at which the action closes; it is checked only from the frame after
	/// the strike has landed.
	/// </summary>
	public float endTime;
	public Material material;
	public float timeEffect;

	/// <summary>
	/// Set when the explosion coroutine starts, so Hit starts it only once.
	/// </summary>
	private bool isMelee = false;
	private bool isLookTarget = false;
	private float fightTimer = 0;

	void Update()
	{
		state = GetActualState();
		UpdateActions();
		// A target on layer 0 ends the battle at once; layer 0 is the layer Die gives an enemy
		// once its death has been counted.
		if (Vision.Target && Vision.Target.gameObject.layer == 0)
		{
			EnemyStateToAnimation = EnemyStateToAnimation.Combat;
			BattleAgent.OnBattleExit();
			return;
		}
		else if (Health <= 0 || state==EnemyState.DieGarrote)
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
				isLookTarget = true;
				Vector3 forward = transform.TransformDirection(Vector3.forward);
				if (Physics.Raycast(new Vector3(transform.position.x, 1, transform.position.z), forward, Vision.VisionRange, Vision.toViewMask))
				{
					LookAt(Vision.Target);
					// Turns is chosen only while it is 0, at the start of an encounter: one action
					// if the target faces the drone, two if not.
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
					isLookTarget = false;
				}
			}
			else
			{
				return;
			}
		}

		if (Vision.Target && isLookTarget)
		{
			if (!Fighting)
			{
				if (BattleAgent.MyTurn)
				{
					Vision.Target.SendMessage("SetTarget", transform);
					Fighting = true;
					AtackDone = false;
					Rush = true;
				}
			}
			else
			{
				if (Rush)
				{
					float distanceToTarget = Vector3.Distance(Vision.Target.position, transform.position);

					// Closes in at three times path speed until within 2 units. ApplyRushDamage
					// marks that this action rushed, which makes the code below strike instead of
					// explode.
					if (distanceToTarget > 2)
					{
						transform.Translate(Vector3.forward * Time.deltaTime * PathFollower.Speed*3);
					}
					else
					{
						Rush = false;
					}

					ApplyRushDamage = true;
				}
				else
				{
					fightTimer += Time.deltaTime;

					if (fightTimer < attackTime)
					{
						Attack = true;
					}
					else
					{
						Attack = false;
					}

					// With attackTime 0.5 and endTime 1.2, the strike lands on the first frame at
					// or past 0.5 s and the action closes at 1.2 s. With Turns 2, the counter
					// drops to 1 and the next frame starts another action without passing the
					// turn.
					if (ApplyRushDamage)
					{
						if (fightTimer >= attackTime && !AtackDone)
						{
							Hit();
							AtackDone = true;
							SetWhoHurtMeToTarget();
						}
						else if (fightTimer >= endTime)
						{
							if (Turns == 1)
							{
								BattleController.SwithTurn();
							}
							else
							{
								Turns--;
							}

							ApplyRushDamage = false;
							Fighting = false;
							fightTimer = 0;
						}
					}
					else
					{
						Hit();
					}
				}
			}
		}
	}

	void Hit()
	{
		if (ApplyRushDamage)
		{
			var weaponDamage = GameManager.AA.Levels[GameManager.AA.ActualLevelID].EnemyValues[EnemyName]["Attack2_Damage"];
			Vision.Target.gameObject.SendMessage("DieIdentify", 0, SendMessageOptions.DontRequireReceiver);
			Vision.Target.gameObject.SendMessage("ApplyDamage", weaponDamage, SendMessageOptions.DontRequireReceiver);
			Vision.Target.gameObject.SendMessage("SetWhoHurtMe", "Melee", SendMessageOptions.DontRequireReceiver);
			if (hitEffect)
			{
				// The particles spawn timeEffect seconds later through Invoke; the damage is sent
				// at once.
				Invoke("HitEffect", timeEffect);
			}
			audioManager.Play2D("Shoot");
		}
		else
		{
			if (!isMelee)
			{
				StartCoroutine(ExplosionFX(1.5f));
				isMelee = true;
			}
		}
	}

	void HitEffect()
	{
		PoolManager.Pools["Particles"].Spawn(hitEffect, transform.position + new Vector3(0, 0.8f, 0), Quaternion.identity);
	}

	IEnumerator ExplosionFX(float t)
	{
		// Lowers _RimPower by 5 per second for t seconds, which is 7.5 over the 1.5 s that Hit
		// passes. It then deals Attack1_Damage to the target and 100 to the drone itself.
		body.renderer.material = material;
		float rimPower = body.renderer.material.GetFloat("_RimPower");
		while (t > 0)
		{
			rimPower -= Time.deltaTime * 5;
			body.renderer.material.SetFloat("_RimPower", rimPower);
			t -= Time.deltaTime;
			yield return null;
		}
		audioManager.Play2D("Exploding");
		var weaponDamage = GameManager.AA.Levels[GameManager.AA.ActualLevelID].EnemyValues[EnemyName]["Attack1_Damage"];
		Vision.Target.gameObject.SendMessage("DieIdentify", 0, SendMessageOptions.DontRequireReceiver);
		Vision.Target.gameObject.SendMessage("ApplyDamage", weaponDamage, SendMessageOptions.DontRequireReceiver);
		Vision.Target.gameObject.SendMessage("SetWhoHurtMe", "Melee", SendMessageOptions.DontRequireReceiver);
		WhoHurtMe = "Explosion";
		ApplyDamage(100);
	}
}
