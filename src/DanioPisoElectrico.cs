/*
 * Electric floor trap that hurts the first collider found in a small sphere around it. While time
 * is above zero the trap is hacked and hits only enemies; otherwise it hits only the player. A
 * coroutine delivers the damage after a short delay, and isActivated blocks new hits until three
 * seconds after that.
 */
using UnityEngine;
using System.Collections;

public class DanioPisoElectrico : MonoBehaviour {
	
	public int DamageValue = 16;
	
	public float radius=0.1f;
	public LayerMask mask;
	
	private bool isActivated=false;
	private float time=0;
	/// <summary>
	/// Setting this above zero starts the hacked window.
	/// </summary>
	public float _Time{ 
		get{ return this.time; } 
		set{ this.time = value; } 
	}
	
	public GameObject hackedFX;
	private bool hacked;
	private GameObject _tempObj;
	// Update is called once per frame
	void Update ()
	{
		if(isActivated)
			return;
		
		if(time > 0 && !hacked)
		{
			hacked = true;
		}
		
		Collider[] hitColliders = Physics.OverlapSphere(transform.position,radius,mask);
		if(hitColliders.Length > 0)
		{
			// && binds before ||, so this reads as (hacked and enemy) or (not hacked and player);
			// only the first overlap result is checked.
			if(time > 0 && hitColliders[0].gameObject.tag == "Enemy" || time <= 0 && hitColliders[0].gameObject.tag == "Player")
			{
				isActivated=true;
				StartCoroutine("ActivateTrap",hitColliders[0]);
				if(time>0)
					GameManager.AA.Achievements[14]=true;
			}
		}
		
		if(GamePlayManager.InGameScreen == InGameScreens.Game)
		time-=Time.deltaTime;
		
		if(time <= 0 && hacked)
		{
			hacked = false;
		}
	}
	
	private IEnumerator ActivateTrap(Collider c)
	{
		yield return new WaitForSeconds(0.1f);
		
		// A character destroyed meanwhile takes no hit, and the trap is free again.
		if(!c)
		{
			isActivated=false;
			yield break;
		}
		c.gameObject.SendMessage("SetWhoHurtMe","PisoElectrico",SendMessageOptions.DontRequireReceiver);
		c.gameObject.SendMessage("ApplyDamage",DamageValue,SendMessageOptions.DontRequireReceiver);
		c.gameObject.SendMessage("DieIdentify",1,SendMessageOptions.DontRequireReceiver);
		yield return new WaitForSeconds(3);
		isActivated=false;
	}
}
