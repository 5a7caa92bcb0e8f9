/*
 * On load, derives the level number from the scene name and stores its scenario group in a static
 * field that other scripts can read.
 */
using UnityEngine;

public class EscenarioDetection : MonoBehaviour {

	public static string escenario;
	private int currentLevel;
	
	void Awake () 
	{
		// Checks the names Level_DM_1 to Level_DM_12; for example, Level_DM_6 gives 6, which falls
		// in Laboratorios.
		for(int i = 0; i < 12; i++)
		{
			if(Application.loadedLevelName == "Level_DM_" + (i+1))
			{
				currentLevel = i+1;
				Debug.Log("current level"+currentLevel);

				if(currentLevel >= 1 && currentLevel <= 4)
				{
					escenario = "Oficinas";
					Debug.Log("Escenario de Oficinas");
				}
				else if(currentLevel >= 5 && currentLevel <= 8)
				{
					escenario = "Laboratorios";
					Debug.Log("Escenario de Laboratorios");
				}
				else if((i+1) >= 9 && (i+1) <= 12)
				{
					escenario = "HQMilitar";
					Debug.Log("Escenario de HQMilitar");
				}
			}
		}

		if(currentLevel == 0)
		{
			Debug.Log("Este mundo esta mal escrito");
		}
	}
}
