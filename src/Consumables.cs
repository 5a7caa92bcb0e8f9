/*
 * Manages the character's worn items and healing. The thug mask and body armor exclude each other,
 * because enabling one first disables the other, and both start switched off. Healing goes through
 * AgentABehaviour, while armor raises the player's HP through GameManager. MaskPut and MaskRemove
 * set the character state and then start a coroutine that waits on the animator before swapping
 * the visible models.
 */
using UnityEngine;
using System.Collections;

public class Consumables : MonoBehaviour {

    int HealthKitValue = 2;
    public int BodyArmorValue = 3;

    public bool usingThugMask;
    public bool usingBodyArmor;

    public GameObject bodyArmor;
    public GameObject thugMask;
    public GameObject rayban;

    AgentABehaviour agentABehaviour;

    // Use this for initialization
    void Start () {
        agentABehaviour = GetComponent<AgentABehaviour>();
        DisableBodyArmor();
        DisableThugmask();

        thugMask.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    void MaskPut() {
        bodyArmor.SetActive(false);

        agentABehaviour.CharacterState = CharacterStates.MaskPut;

        StartCoroutine(SetMask(true));
    }

    void MaskRemove() {
        bodyArmor.SetActive(false);

        agentABehaviour.CharacterState = CharacterStates.MaskRemove;

        StartCoroutine(SetMask(false));
    }

    /// <summary>
    /// Polls once per frame until the base layer's current animation passes its halfway point
    /// (normalizedTime above 0.5). It then swaps the sunglasses and mask objects once and ends, or
    /// keeps polling if that point is never passed.
    /// </summary>
    IEnumerator SetMask(bool putOn) {
        while (true)
        {
            if (agentABehaviour.animator.GetCurrentAnimatorStateInfo(0).normalizedTime > 0.5f)
            {
                if (putOn)
                {
                    rayban.SetActive(false);
                    thugMask.SetActive(true);

                }
                else
                {
                    rayban.SetActive(true);
                    thugMask.SetActive(false);
                }

                break;
            }

            yield return null;
        }
    }
    
    /// <summary>
    /// Always heals by the fixed value 2; the overload below lets the caller choose the amount.
    /// </summary>
    public void UseHealthKit() {
        GetComponent<AgentABehaviour>().AddHealth(HealthKitValue);
    }

    public void UseHealthKit(int HealthValue) {
        GetComponent<AgentABehaviour>().AddHealth(HealthValue);
    }

    public void UseThugMask()
    {
        DisableBodyArmor();

        thugMask.SetActive(true);
        usingThugMask = true;

    }

    public void DisableThugmask()
    {
        thugMask.SetActive(false);
        usingThugMask = false;
    }

    public void UseBodyArmor()
    {
        DisableThugmask();

        usingBodyArmor = true;

        bodyArmor.SetActive(true);

        // Raises maximum and current HP by the same amount, e.g. 10/10 becomes 13/13 with the
        // default 3, and each call adds again.
        GameManager.AA.Player.MaxHP += BodyArmorValue;
        GameManager.AA.Player.ActualHP += BodyArmorValue;

    }

    public void DisableBodyArmor()
    {
        usingBodyArmor = false;

        bodyArmor.SetActive(false);
    }
    
}
