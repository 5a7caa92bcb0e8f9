/*
 * Models an assassination target that dies from any single ApplyDamage call, whatever the amount.
 * ApplyDamage sets health to 0 and state to Die, moves the object to layer 0, records the weapon
 * name for the level and asks VFXManager to show an effect. Each Update then flags the mission
 * accomplished, resets the animation to Idle and lets ObjectiveStates pick a death animation and
 * effects from whoHurtMe. The effect helpers guard themselves, so effects start once even though
 * ObjectiveStates runs every frame.
 */
using UnityEngine;

public class ObjectiveBehaviour : MonoBehaviour {

    [HideInInspector]
    public EnemyStateToAnimation enemyStateToAnimation;

    public int health = 1;

    public Transform pies;
    public Transform neck;
    public GameObject doubleHead;
    public GameObject bloodFX;

    EnemyState state;
    bool isFalling;

    public CharacterAudioManager audioManager;
    
    /// <summary>
    /// Filled by SetWhoHurtMe messages; while it is empty, a death falls to the default projectile
    /// animation.
    /// </summary>
    private string whoHurtMe = string.Empty;

    GameObject fx;

    public EnemyStateToAnimation EnemyStateToAnimation
    {
        get { return enemyStateToAnimation; }
        set { enemyStateToAnimation = value; }
    }

    public string WhoHurtMe
    {
        get { return whoHurtMe; }
        set { whoHurtMe = value; }
    }

    public void SetWhoHurtMe(string _weapon)
    {
        whoHurtMe = _weapon;
    }

    // Use this for initialization
    void Start () {
        // doubleHead stays hidden until a knife death shows it.
        doubleHead.SetActive(false);
        audioManager = GetComponent<CharacterAudioManager>();
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (health <= 0) MissionAccomplished.assassinationAccomplished = true;
        // Idle is written every frame and then overwritten while dead, so the death animation is
        // set again each frame.
        EnemyStateToAnimation = EnemyStateToAnimation.Idle;
        ObjectiveStates();
    }

    public void ApplyDamage(float _damage )
    {
        health = 0;

        // Needs a GameObject named VFXManager in the scene; Find returns null otherwise.
        GameObject vfx = GameObject.Find("VFXManager");
        vfx.BroadcastMessage("ShowVFX", gameObject, SendMessageOptions.DontRequireReceiver);

        state = EnemyState.Die;
        gameObject.layer = 0;
        // Stores whatever weapon name whoHurtMe holds when the damage arrives.
        GameManager.AA.ObjectivesXWeapon[GameManager.AA.ActualLevelID] = whoHurtMe;
    }

    public void ObjectiveStates()
    {
        if (state == EnemyState.Die)
        {
            switch (whoHurtMe)
            {
                case "Pistol":
                    EnemyStateToAnimation = EnemyStateToAnimation.DieProyectil;
                    DieProyectilFX();
                    break;
                case "ThrowingKnife":
                    EnemyStateToAnimation = EnemyStateToAnimation.DieKnife;
                    DieProyectilFX();
                    break;
                case "AssaultRifle":
                    EnemyStateToAnimation = EnemyStateToAnimation.DieProyectil;
                    DieProyectilFX();
                    break;
                case "RPG":
                    // DieStunGrenade deactivates this object, which stops Update, so this branch
                    // runs once.
                    DieStunGrenade();
                    break;
                case "Garrote":
                    EnemyStateToAnimation = EnemyStateToAnimation.DieGarrote;
                    FallingFX();
                    break;
                case "StunGrenade":
                    DieStunGrenade();
                    break;
                case "BaconBomb":
                    EnemyStateToAnimation = EnemyStateToAnimation.DieExplosion;
                    FallingFX();
                    break;
                case "HackGrenade":
                    EnemyStateToAnimation = EnemyStateToAnimation.DieExplosion;
                    FallingFX();
                    break;
                case "ProximityMine":
                    EnemyStateToAnimation = EnemyStateToAnimation.DieExplosion;
                    break;
                case "ThugMask":
                    EnemyStateToAnimation = EnemyStateToAnimation.DieProyectil;
                    break;
                case "PisoElectrico":
                    EnemyStateToAnimation = EnemyStateToAnimation.DieElectrocution;
                    break;
                default:
                    EnemyStateToAnimation = EnemyStateToAnimation.DieProyectil;
                    break;
            }
        }
    }

    void DieProyectilFX()
    {
        // Once fx is set, later frames skip the spawn; the blood then follows the neck.
        if (fx) return;

        fx = PoolManager.Pools["Particles"].Spawn(bloodFX, doubleHead.transform.position, Quaternion.identity);
        fx.transform.parent = neck;

        if (whoHurtMe == "ThrowingKnife")
        {
            audioManager.Play2D("Hitted_Throwknife");
            // The knife death shows doubleHead half a second after the blood spawns.
            Invoke("SetActiveDoubleHead", 0.5f);
        }
        else
        {
            audioManager.Play2D("Hitted_Pistol");
        }
    }

    void FallingFX()
    {
        // isFalling lets only the first frame schedule the fall sound, which plays 3 s later.
        if (isFalling) return;
        isFalling = true;

        Invoke("FallingAudioFX", 3f);
    }

    void FallingAudioFX()
    {
        audioManager.Play2D("Falling");
    }

    void DieStunGrenade()
    {
        gameObject.SetActive(false);
        // pies is cloned at this object's position and rotation.
        Instantiate(pies.gameObject, transform.position, transform.rotation);
        audioManager.Play2D("Exploding");
    }

    void SetActiveDoubleHead()
    {
        doubleHead.SetActive(true);
    }
    
}
