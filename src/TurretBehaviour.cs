/*
 * Runs a stationary shooting enemy within turn-based battles. On its own turn it fires once as
 * soon as it is not fighting. It then waits until three seconds of frames with the target in its
 * ray have accumulated before ending the cycle.
 */
using UnityEngine;

public class TurretBehaviour : EnemyBehavoiur {

    public Transform weapon;
    float figthInterval = 0;

    #region Main functions
    void Update()
    {
        state = GetActualState();
        UpdateActions();

        if (Health <= 0) { BattleAgent.OnBattleExit(); return; }
        if (GamePlayManager.InGameScreen != InGameScreens.Game) { return; }

        // The interval restarts whenever it is not this turret's turn.
        if (!BattleAgent.MyTurn)
        {
            figthInterval = 0;
        }
        if (Vision.Target == null)
        {
            BattleAgent.OnBattleExit();
            Turns = 0;
            return;
        }
        else
        {
            if (!(BattleAgent.MyTurn && !Vision.Waiting)) { return; }
            Vector3 dirVision = transform.TransformDirection(Vector3.forward);
            // On a miss the turret turns. On a hit it picks Turns, counts time toward the 3 s wait
            // and enters battle.
            if (!Physics.Raycast(new Vector3(transform.position.x, 1, transform.position.z), dirVision, Vision.VisionRange, Vision.toViewMask))
            {
                LookAt(Vision.Target);
            }
            else
            {
                if (Turns == 0) if (Vision.TargetLookingMe(Vision.Target)) { Turns = 1; } else { Turns = 2; }
                figthInterval += Time.deltaTime;
                BattleAgent.OnBattleEnter();
                Debug.DrawLine(transform.position, Vision.Target.position, Color.green);
            }
        }
        #region Fight Trigger
        // This trigger does not check the raycast, so the shot can fire on a frame where the ray
        // missed.
        if (!Fighting)
        {
            if (BattleAgent.MyTurn)
            {
                Fighting = true;
                Shoot();
                SetWhoHurtMeToTarget();
                Attack = true;
                Vision.Target.SendMessage("SetTarget", transform);
            }
        }
        else
        {
            if (figthInterval >= 3)
            {
                figthInterval = 0;
                Fighting = false;
                // Turns 1 hands the turn over; with 2 it decrements, so the turret fires a second
                // cycle first.
                if (Turns == 1) BattleController.SwithTurn(); else Turns--;
                Attack = false;
            }
        }


        #endregion
    }

    private void Shoot()
    {
        // The weapon Transform must hold a WeaponManager; its base_weapon gives the shoot point,
        // the effect and the name.
        Base_Weapon enemyWeapon = weapon.GetComponent<WeaponManager>().base_weapon;

        Vector3 vTargetPosition = Vision.Target.position;
        Vector3 shootPointPosition = enemyWeapon.ShootPoint.position;
        // Points from the shoot point to the target, so the effect faces the target.
        Vector3 effectDir = (vTargetPosition - enemyWeapon.ShootPoint.position).normalized;

        if (enemyWeapon.effectName != null)
        {
            PoolManager.Pools["Particles"].Spawn(enemyWeapon.effectName, shootPointPosition, Quaternion.LookRotation(effectDir));
        }
        
        audioManager.Play2D("Shoot");
        Vision.Target.gameObject.SendMessage("DieIdentify", 0, SendMessageOptions.DontRequireReceiver);
        Vision.Target.gameObject.SendMessage("SetWhoHurtMe", enemyWeapon.WeaponName.ToString(), SendMessageOptions.DontRequireReceiver);
        // Damage uses the level's Attack1_Damage for this enemy; the weapon name is sent before
        // the damage.
        Vision.Target.gameObject.SendMessage("ApplyDamage", GameManager.AA.Levels[GameManager.AA.ActualLevelID].EnemyValues[EnemyName]["Attack1_Damage"], SendMessageOptions.DontRequireReceiver);
    }
    #endregion

}
