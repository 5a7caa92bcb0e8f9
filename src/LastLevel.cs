/*
 * Resumes or advances the campaign from a clicked button. Start loads saved data, resets LastLevel
 * to the first level when asked or when it reads "NULL", and hides the object when arriving from
 * level select outside the campaign scene. A click arms a timer in Update. When it runs out,
 * ShowPanel uses LastScene and the current scene to open the saved level, open the level chosen in
 * level select, or record the next level and return to the campaign.
 */
using UnityEngine;

public class LastLevel : MonoBehaviour {

    public bool restarLastLevel;
    /// <summary>
    /// Never assigned here, so it stays 0 and ShowPanel runs on the second frame after the first
    /// click; timer is never reset.
    /// </summary>
    float timeToLoadLevel;

    GameObject firstPanel;

    bool activate;

    BoxCollider[] colliders;

    float timer;

	// Use this for initialization
    void Start()
    {

        activate = false;

        firstPanel = GameObject.FindGameObjectWithTag("GUI");

        DataManager.Load();

        // Reset LastLevel
        if (restarLastLevel)
        {
            GameManager.AA.LastLevel = "Level_DM_0";
            DataManager.Save();
        }

        if (GameManager.AA.LastLevel == "NULL")
        {
            GameManager.AA.LastLevel = "Level_DM_0";
            DataManager.Save();
        }

        if(GameManager.AA.LastScene == "[5]LevelSelect" 
            && Application.loadedLevelName != "[4]Campaign")
        {
            gameObject.SetActive(false);
        }

        
    }

    void Update()
    {
        if (activate)
        {
            if (timer <= timeToLoadLevel)
            {
                timer += Time.deltaTime;
            }
            else
            {
                // Clearing the flag makes each click trigger ShowPanel only once.
                activate = !activate;
                ShowPanel();
            }

        }
    }


	void OnClick () {
        activate = true;
    }

    void ShowPanel()
    {
        // LOAD LAST LEVEL
        if (GameManager.AA.LastScene == "[3]MainMenu"
            && Application.loadedLevelName == "[4]Campaign")
        {

            // Strips the prefix to get the level number, e.g. "Level_DM_7" gives ActualLevelID 7;
            // a LastLevel not in that form makes int.Parse throw.
            GameManager.AA.ActualLevelID = int.Parse(GameManager.AA.LastLevel.Replace("Level_DM_", ""));
            DataManager.Save();
            Application.LoadLevelAsync(GameManager.AA.LastLevel);
            Debug.Log("Last Level: " + GameManager.AA.LastLevel);
        }

        // LOAD SELECTED LEVEL FROM SELECTOR
        else if (GameManager.AA.LastScene == "[5]LevelSelect" 
            && Application.loadedLevelName == "[4]Campaign")
        {
            Application.LoadLevelAsync("Level_DM_" + GameManager.AA.ActualLevelID);
        }

        else if (GameManager.AA.LastScene == "[3]MainMenu" 
            && Application.loadedLevelName != "[4]Campaign")
        {
            

            // Advances the saved level by one, e.g. finishing Level_DM_5 saves Level_DM_6. The
            // loop stops before 12, so Level_DM_12 is handled below by restarting from level 0.
            for (int i = 0; i < 12; i++)
            {

                if (Application.loadedLevelName == "Level_DM_" + i)
                {
                    GameManager.AA.LastLevel = "Level_DM_" + (i + 1);
                    DataManager.Save();
                    Application.LoadLevelAsync("[4]Campaign");

                }

            }

            if (Application.loadedLevelName == "Level_DM_12")
            {
                RestartLevels();
            }
        }

    }

    void DisableAllColliders()
    {
        // Requires Start to have found the GUI-tagged panel first.
        colliders = firstPanel.GetComponents<BoxCollider>();

        foreach (BoxCollider bc in colliders)
            {
                bc.enabled = false; 
            }
    }

    void RestartLevels()
    {
        GameManager.AA.LastLevel = "Level_DM_0";
        DataManager.Save();
        Application.LoadLevelAsync("[4]Campaign");

    }


}
