using UnityEngine;

public class CountPlantedBombs : MonoBehaviour
{
	
	public Demolicion[] countBombs;
	public AudioClip allReady;
	
	void Start () 
	{
		countBombs = transform.GetComponentsInChildren<Demolicion>() as Demolicion[];
	}
	
	public void BombsPlanted()
	{
		int cont = 0;
		foreach(Demolicion item in countBombs)
		{
			if(item.bombPlanted)
			{
				cont ++;	
			}	
		}
		
		// Runs on every call. With no child bombs, 0 equals 0 and the mission counts as
		// accomplished at once.
		if(cont == countBombs.Length)
		{
			Debug.Log("All Bombs Planted");
			GameAudioManager.Play2D(allReady);
			MissionAccomplished.demolitionAccomplished = true;
		}
	}
		
}
