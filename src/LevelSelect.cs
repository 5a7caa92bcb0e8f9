using UnityEngine;

public class LevelSelect : MonoBehaviour {



    //Gets the integer from a level button and sends it to the Game Manager
	void OnClick () {

        // Names UI-ButtonLevel0 to 12 map to Level_DM_0 to 12; other names leave LastLevel
        // unchanged. Nothing is saved here.
        for (int i = 0; i <= 12; i++)
        {

            if (gameObject.name == "UI-ButtonLevel" + i)
            {
                GameManager.AA.LastLevel = "Level_DM_" + i;
                return;
            }

        }
    }
}
