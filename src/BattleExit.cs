using UnityEngine;

/// <summary>
/// Once HP reaches 0, moves the agent to the Default layer and stops the timer.
/// </summary>
public class BattleExit : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
		if(GameManager.AA.Player.ActualHP <= 0){
			gameObject.layer = LayerMask.NameToLayer("Default");
			Timer.stopTime = true;
		}
	}
}
