/*
 * Finds the Demolicion children at start and marks the demolition mission done once every one of
 * them reports a planted bomb.
 */
using UnityEngine;

public class CountPlantedBombs : MonoBehaviour
{
	
	public Demolicion[] countBombs;
	public AudioClip allReady;
	
	void Start () 
	{
		countBombs = transform.GetComponentsInChildren<Demolicion>();
	}
	
	public void BombsPlanted()
	{
		int plantedCount = 0;
		foreach(Demolicion item in countBombs)
		{
			if(item.bombPlanted)
			{
				plantedCount ++;	
			}	
		}
		
		// With no children this also holds, since 0 equals a length of 0.
		if(plantedCount == countBombs.Length)
		{
			Debug.Log("All Bombs Planted");
			GameAudioManager.Play2D(allReady);
			MissionAccomplished.demolitionAccomplished = true;
		}
	}
		
}
