/*
 * Drives the level-select elevator. At Start it colors level objects by whether the previous level
 * is complete. In Update, a click picks a level, the elevator's lightmap offset scrolls upward,
 * and on reaching the chosen floor the choice is saved and the campaign scene loads. Levels are
 * identified by object names that must parse as integers.
 */
using UnityEngine;
using System.Collections.Generic;

public class ElevatorManager : MonoBehaviour {

    public Color active, locked, selected;

    public AudioClip sfx;

    public GameObject elevador;

    public List<GameObject> levels;

    float elevatorFloor;

    bool loading;

    int levelToLoad = -1;
    
	// Use this for initialization
	void Start () {
        DataManager.Load();

        int levelNumber = 0;

	    foreach(GameObject go in levels)
        {
            // Object "3" is unlocked only when Levels[2], the level before it, is complete; level
            // 0 is never recolored or locked.
            levelNumber = int.Parse(go.name);

            Debug.Log(levelNumber);

            if (levelNumber>0)
            {
                if (GameManager.AA.Levels[levelNumber - 1].LevelComplete)
                {
                    go.renderer.material.color = active;
                }
                else
                {
                    go.renderer.material.color = locked;
                    // Renaming to -1 makes the click handler parse a negative index and ignore
                    // this button.
                    go.name = "-1";
                }
            }
        }
	}
	
	// Update is called once per frame
	void Update () {

        // The loading flag makes the save and scene load happen only once while this branch keeps
        // running. Level 0 loads at once because elevatorFloor starts at 0.
        if (levelToLoad >= 0 && elevatorFloor>=levelToLoad)
        {
            if (!loading)
            {
                loading = true;
                GameManager.AA.LastScene = "[5]LevelSelect";
                GameManager.AA.ActualLevelID = levelToLoad;
                DataManager.Save();
                Application.LoadLevel("[4]Campaign");
            }
            return;
        }
        else if(levelToLoad >= 0)
        {
            // The floor rises at levelToLoad*0.3 per second, so any floor above 0 is reached after
            // about 3.3 seconds; for floor 4, 4*0.3*3.33 ≈ 4.
            elevatorFloor += Time.deltaTime*levelToLoad * 0.3f;
            elevador.renderer.material.SetTextureOffset("_LightMap", new Vector2(0, elevatorFloor));
            return;
        }

        if (Input.GetMouseButtonDown(0))
        {
            RaycastHit hit;

            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            if (Physics.Raycast(ray, out hit, 100))
            {
                // Once a level is chosen, the branches above return before input is read, so later
                // clicks are ignored. Any collider hit must be named with an integer or int.Parse
                // throws.
                levelToLoad = int.Parse(hit.collider.transform.name);

                if (levelToLoad >= 0)
                {
                    hit.collider.transform.renderer.material.color = selected;
                    audio.PlayOneShot(sfx);
                }

                Debug.Log(hit.collider.transform.name);
            }
        }
	}
}
