using UnityEngine;

/// <summary>
/// A bomb spot, child of the CountPlantedBombs object. The agent entering its trigger starts arming
/// (GamePlayManager.armingBomb holds it, which keeps the agent planting); after armingTime seconds
/// of game screen the bomb is planted, the C4 sound asked for (Detonate) and CountPlantedBombs told.
/// </summary>
public class Demolicion : MonoBehaviour
{
	public bool bombPlanted;

	public float armingTime;

	float armed;

	void OnTriggerEnter(Collider target)
	{
		if (target.tag == "Player" && !bombPlanted && !GamePlayManager.armingBomb)
			GamePlayManager.armingBomb = transform;
	}

	void Update()
	{
		if (GamePlayManager.armingBomb != transform || GamePlayManager.InGameScreen != InGameScreens.Game)
			return;

		armed += Time.deltaTime;
		if (armed >= armingTime)
		{
			bombPlanted = true;
			GamePlayManager.armingBomb = null;
			SendMessage("Detonate", SendMessageOptions.DontRequireReceiver);
			SendMessageUpwards("BombsPlanted");
		}
	}
}
