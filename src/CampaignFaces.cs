/*
 * Shows the numbered face sprite for the campaign level being entered, reading the level from
 * GameManager.AA according to the last scene, and hides the object for level zero.
 */
using UnityEngine;

public class CampaignFaces : MonoBehaviour {

    UISprite faces;
    int currentLevel;

    // Use this for initialization
    void Start () {
        // Must be assigned before DetectLevel, since both LevelToNumber overloads write to this
        // sprite.
        faces = GetComponent<UISprite>();
        DetectLevel();
    }

    void DetectLevel()
    {
        if (GameManager.AA.LastScene == "[3]MainMenu"){
            LevelToNumber(GameManager.AA.LastLevel);
        }
        else if (GameManager.AA.LastScene == "[5]LevelSelect") {
            LevelToNumber(GameManager.AA.ActualLevelID);
        }
    }

    void LevelToNumber(string levelString)
    {
        // Exact string match, so "Level_DM_12" sets sprite "12", never "1"; a string with no match
        // leaves the sprite unchanged.
        for (int i = 0; i <= 12; i++) {
            if (levelString == ("Level_DM_" + i)){
                currentLevel = i;
                faces.spriteName = i.ToString(); 
            }
        }
    }

    void LevelToNumber(int levelInt)
    {
        if (levelInt == 0)
        {
            gameObject.SetActive(false);
        }
        else{
            currentLevel = levelInt;
            faces.spriteName = currentLevel.ToString();
            Debug.Log("Voy para el nivel: " + currentLevel.ToString());
        }
    }
}
