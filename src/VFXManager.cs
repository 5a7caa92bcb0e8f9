/*
 * Spawns hit effects for the enemy or objective whose name matches this object's. Each ShowVFX
 * overload scans properties in list order and acts only on the first entry that has a weapon whose
 * enum name appears in the target's WhoHurtMe. It spawns that entry's particle effect just above
 * the target, may hide and destroy the target, and may spawn a replacement prefab for a set time.
 * Despawn returns each particle to its pool once the target object is destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;




public class VFXManager : MonoBehaviour {

	public List<props> properties;

    public enum Enemy_Type
    {
        Player, 
        GenericThug, 
        HeavyThug1, 
        HeavyThug2, 
        Dog1, 
        Dog2, 
        Drone1, 
        Drone2, 
        Turret, 
        AssassinationTarget
    }

	public enum Weapons_Type
    {
        Pistol,
        ThrowingKnife,
        AssaultRifle,
        RPG,
        Garrote,
        StunGrenade,
        BaconBomb,
        HackGrenade,
        ProximityMine,
        ThugMask,
        PisoElectrico,
        Explosion
    }

	[System.Serializable]
    public class props
    {

        public Transform prefabVFX;
        public Transform prefabVFXPosition;
        public Transform newPrefab;
        public Material changeMaterial;
        public Transform characterMesh;
        public bool hideCharacter;
        
        public bool enableNewPrefab;
        public bool enableChangeMaterial;
		
        public float timeToShowVFX;
        /// <summary>
        /// Serves both as the delay before a hidden target is destroyed and as the lifetime of the
        /// replacement prefab.
        /// </summary>
        public float timeToDespawnNewPrefab =  2f;

        /// <summary>
        /// Matched by enum name, e.g. Weapons_Type.Garrote triggers this entry when WhoHurtMe
        /// contains "Garrote".
        /// </summary>
        public List<Weapons_Type> weapons;
    }

	// Use this for initialization
	void Start () {

	}

	void ShowVFX(EnemyBehavoiur enemy)
    {
        if (enemy.name != gameObject.name){
            return;
        }

        foreach (var item in properties){
            foreach (var weapon in item.weapons)
            {
                if (enemy.WhoHurtMe.Contains(weapon.ToString()))
                {
                    // Raised 0.1 units on the y axis above the enemy's position.
                    GameObject spawned = PoolManager.Pools["Particles"].Spawn(item.prefabVFX.gameObject, enemy.transform.position + new Vector3(0, 0.1f, 0), Quaternion.identity);
                    StartCoroutine(Despawn(enemy.gameObject, spawned));
                    if(item.hideCharacter)
                    {
                        enemy.gameObject.SetActive(false);
                        // Destroying the parent also removes this enemy, which ends the Despawn
                        // loop for the particle after that delay.
                        Destroy(enemy.transform.parent.gameObject, item.timeToDespawnNewPrefab);
                    }
                    if (item.enableNewPrefab)
                    {
                        GameObject spawnedPrefab = PoolManager.Pools["Enemies"].Spawn(item.newPrefab.gameObject, enemy.transform.position, Quaternion.identity);
                        PoolManager.Pools["Enemies"].Despawn (spawnedPrefab, item.timeToDespawnNewPrefab);
                    }
                    // Stops after the first match, so a target hit by two listed weapons gets one
                    // effect.
                    return;
                }
            }
        }
    }

	void ShowVFX(GameObject target)
    {
        if (target.name != gameObject.name){
            return;
        }

        foreach (var item in properties)
        {
            foreach (var weapon in item.weapons)
            {
                // Targets not tagged "Objective" never match; this if has no braces and guards
                // only the check below it.
                if (target.tag ==  "Objective")

                    if (target.GetComponent<ObjectiveBehaviour>().WhoHurtMe.Contains(weapon.ToString()))
                    {
                        GameObject spawned = PoolManager.Pools["Particles"].Spawn(item.prefabVFX.name, target.transform.position + new Vector3(0, 0.1f, 0), Quaternion.identity);
                        StartCoroutine(Despawn(target, spawned));
                        if (item.hideCharacter)
                        {
                            target.SetActive(false);
                            Destroy(target, item.timeToDespawnNewPrefab);
                        }
                        if (item.enableNewPrefab)
                        {
                            GameObject spawnedPrefab = PoolManager.Pools["Enemies"].Spawn(item.newPrefab.gameObject, target.transform.position, target.transform.rotation);
                            PoolManager.Pools["Enemies"].Despawn(spawnedPrefab, item.timeToDespawnNewPrefab);
                        }
                        return;
                    }
            }
        }
    }
    
    IEnumerator Despawn(GameObject _enemy, GameObject _vfx)
    {
        // A destroyed Unity object compares as false; a target that is only deactivated keeps this
        // loop waiting.
        while (_enemy)
        {
            yield return null;
        }

        PoolManager.Pools["Particles"].Despawn(_vfx);
    }
    // Update is called once per frame
    void Update () {
		
	}
}
