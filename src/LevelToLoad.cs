/*
 * Drives main menu and level select buttons by their object names. At Start, optionally after
 * loading saved data, buttons named UI-ButtonLevel1 to UI-ButtonLevel12 are shown and clickable
 * only when their level is complete. On click a button records the scene it came from, and then
 * either saves the chosen level id and opens the campaign, or resets first play and returns to the
 * logo scene.
 */
using UnityEngine;

public class LevelToLoad : MonoBehaviour {

    public bool LoadData;

    // Use this for initialization
    void Start()
    {

        if (LoadData)
        {
            DataManager.Load();
        }


        //If the selected level is complete, set the visibility of the image in TRUE otherwise disable it.
        if (Application.loadedLevelName == "[5]LevelSelect" && (gameObject.name).Contains("UI-ButtonLevel"))
        {
            // Starts at 1 because Levels[i - 1] is checked; UI-ButtonLevel0 matches no case here
            // and keeps its editor state.
            for (int i = 1; i <= 12; i++)
            {

                if (gameObject.name == "UI-ButtonLevel" + i)
                {
                    if (GameManager.AA.Levels[i - 1].LevelComplete == true)
                    {
                        gameObject.GetComponent<UISprite>().enabled = true;
                        gameObject.GetComponent<UISprite>().color = Color.white;
                        gameObject.collider.enabled = true;
                    }
                    else
                    {
                        gameObject.collider.enabled = false;
                        gameObject.GetComponent<UISprite>().enabled = false;
                        
                    }
                }
            }
        }
    }


    //Depending the name of the button created, send a specific integer to gameManager.
    void OnClick()
    {
        // Branch order matters: in the main menu every button, UI-Reset included, only records
        // LastScene, so the reset branch runs only in other scenes.
        if(Application.loadedLevelName == "[3]MainMenu")
        {
            GameManager.AA.LastScene = "[3]MainMenu";
            DataManager.Save();
        }

        else if (Application.loadedLevelName == "[5]LevelSelect" && (gameObject.name).Contains("UI-ButtonLevel"))
        {
            Debug.Log(gameObject.name);
            
            for (int i = 0; i <= 12; i++)
            {

                // Names are compared exactly, so UI-ButtonLevel1 does not match UI-ButtonLevel12.
                // The id is saved before the campaign loads because LastLevel reads ActualLevelID
                // there when LastScene is level select.
                if (gameObject.name == "UI-ButtonLevel" + i)
                {
                    GameManager.AA.LastScene = "[5]LevelSelect";
                    GameManager.AA.ActualLevelID = i;
                    DataManager.Save();
                    Application.LoadLevel("[4]Campaign");
                   
                }

            }

        }

        else if (gameObject.name == "UI-Reset")
        {
            GameManager.AA.FirstPlay = true;
            DataManager.Save();
            Application.LoadLevel("[1]LogoFenterio");
            
        }
        
    }

}
