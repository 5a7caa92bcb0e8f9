/*
 * Drives a melee enemy each frame within turn-based battles. After refreshing its state, it bails
 * out when the target is on layer 0, it is dead or garrotted, the game screen is not active, or a
 * bomb effect holds it. Without a target it hands movement to LocalPathFollower. With one, it
 * faces the target and, on its own turn, runs a fight cycle: it rushes in if Rush is set, keeps
 * Attack on for attackTime, deals one Hit, then ends its turn at endTime.
 */
using UnityEngine;

public class HeavyThug2Behaviour : EnemyBehavoiur {

    public GameObject hitEffect;
    public float timeEffect;

    public float attackTime;
    public float endTime;
    private bool isLookTarget;
    private float fightTimer;

    #region Main functions
   
    void Update()
    {
        state = GetActualState();
        UpdateActions();

        // Layer 0 marks a finished target; ObjectiveBehaviour.ApplyDamage moves itself there.
        if (Vision.Target && Vision.Target.gameObject.layer == 0)
            {
            EnemyStateToAnimation = EnemyStateToAnimation.Combat;
            BattleAgent.OnBattleExit();
            return;
        }
        if (Health <= 0 || state == EnemyState.DieGarrote) { BattleAgent.OnBattleExit(); return; }
        if (GamePlayManager.InGameScreen != InGameScreens.Game) { EnemyStateToAnimation = EnemyStateToAnimation.Combat; return; }
        if (UnderBombeffect) { return; } //efecto de granada

        if (Vision.Target == null)
        {
            GetComponent<LocalPathFollower>().enabled = true;
            BattleAgent.OnBattleExit();
            Turns = 0;
        }
        else
        {
            GetComponent<LocalPathFollower>().enabled = false;
            if (!(BattleAgent.MyTurn && !Vision.Waiting)) { return; }
            isLookTarget = true;
            Vector3 dirVision = transform.TransformDirection(Vector3.forward);
            // The ray starts at height 1 and runs along the facing. On a miss the enemy only
            // turns, and isLookTarget being false skips the fight trigger this frame.
            if (!Physics.Raycast(new Vector3(transform.position.x, 1, transform.position.z), dirVision, Vision.VisionRange, Vision.toViewMask))
            {
                LookAt(Vision.Target);
                isLookTarget = false;
            }
            else
            {
                LookAt(Vision.Target);
                // Turns is chosen once per encounter: 1 when the target faces this enemy, 2
                // otherwise. With 2, the first finished cycle only decrements it, so the enemy
                // fights twice before SwithTurn.
                if (Turns == 0) if (Vision.TargetLookingMe(Vision.Target)) { Turns = 1; } else { Turns = 2; }
                Debug.DrawLine(new Vector3(transform.position.x, 1, transform.position.z), Vision.Target.position, Color.green);
            }
        }
        #region Fight Trigger
        if (Vision.Target && isLookTarget)
        {
            if (!Fighting)
            {
                if (BattleAgent.MyTurn)
                {
                    Vision.Target.SendMessage("SetTarget", transform);
                    Fighting = true;
                    AtackDone = false;
                }
            }
            else
            {
                if (Rush)
                {
                    float dist = Vector3.Distance(Vision.Target.position, transform.position);
                    // Closes in at three times path speed until within 1 unit; ApplyRushDamage
                    // makes the next Hit use Attack2_Damage.
                    if (dist > 1) transform.Translate(Vector3.forward * Time.deltaTime * PathFollower.Speed * 3); else Rush = false;
                    ApplyRushDamage = true;
                }
                else
                {
                    // Example with attackTime 0.5 and endTime 1.5: Attack stays on for 0.5 s, the
                    // first frame past that lands one Hit, and frames from 1.5 s on end the cycle
                    // and reset the timer.
                    fightTimer += Time.deltaTime;
                    if (fightTimer < attackTime) Attack = true; else Attack = false;

                    if (fightTimer >= attackTime && !AtackDone)
                    {
                        Hit();
                        audioManager.Play2D("Shoot");

                        AtackDone = true;
                        SetWhoHurtMeToTarget();
                    }
                    else if (fightTimer >= endTime)
                    {
                        if (Turns == 1) BattleController.SwithTurn(); else Turns--;
                        Fighting = false;
                        fightTimer = 0;
                    }
                }

            } 
        }
        #endregion
    }

    private void Hit()
    {
        float damage = 0;
        if (ApplyRushDamage)
        {
           // Damage comes from per-level, per-enemy values. The messages use DontRequireReceiver,
           // so targets without a handler ignore them.
           damage = GameManager.AA.Levels[GameManager.AA.ActualLevelID].EnemyValues[EnemyName]["Attack2_Damage"];
        } else
        {
            damage = GameManager.AA.Levels[GameManager.AA.ActualLevelID].EnemyValues[EnemyName]["Attack1_Damage"];
        }
        
        Vision.Target.gameObject.SendMessage("DieIdentify", 0, SendMessageOptions.DontRequireReceiver);
        Vision.Target.gameObject.SendMessage("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
        Vision.Target.gameObject.SendMessage("SetWhoHurtMe", "Melee", SendMessageOptions.DontRequireReceiver);
        ApplyRushDamage = false;
        
        if (hitEffect) 
        {
            Invoke("HitEffect", timeEffect);
        }
    }

    private void HitEffect()
    {
        PoolManager.Pools["Particles"].Spawn(hitEffect, transform.position + new Vector3(0, 0.8f, 0), Quaternion.identity);
    }
    #endregion
}
