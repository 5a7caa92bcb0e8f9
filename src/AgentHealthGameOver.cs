/*
 * Once player HP reaches zero, the player is marked killed and time is stopped. After
 * timeToShowLoseWindow seconds of death, 13 by default, the lose window is raised.
 */
using UnityEngine;

public class AgentHealthGameOver : MonoBehaviour {

	float timer;
	bool activate;

	public float timeToShowLoseWindow = 13;

	void Start () {
		activate = false;
		MissionAccomplished.showLoseWindow = false;
	}

	void Update () {
		
		if(GameManager.AA.Player.ActualHP <= 0)
		{
			MissionAccomplished.playerKilled = true;
			ActivateTimer();
			//se pausa el juego
			Timer.stopTime = true;
			if(activate){
				MissionAccomplished.showLoseWindow = true;
			}
				
		}
	}

	void ActivateTimer(){
		// Accumulates time only while dead, because Update calls this only then.
		if(timer <= timeToShowLoseWindow){
			timer += Time.deltaTime;
		}else{
			activate = true;
		}
	}
}
