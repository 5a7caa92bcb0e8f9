/*
 * Runs the intro screen. At Start it reads the core count and RAM, picks a quality level from
 * them, and then waits timeShowingIntro seconds before loading nextScene. Each step is wrapped in
 * its own try block, so a failure only logs a warning and the scene change still happens.
 */
using UnityEngine;
using System.Collections;

public class Intro : MonoBehaviour {

    string[] names;

    public int timeShowingIntro = 5;
    public string nextScene;

    /// <summary>
    /// Fallback values kept when SystemInfo throws; 1 core with 256 MB lands in the low-memory
    /// branch, quality level 1.
    /// </summary>
    int processorCount = 1;
    float systemMemorySize = 256;



    // Use this for initialization
    void Start()
    {

        try
        {
            processorCount = SystemInfo.processorCount;
            systemMemorySize = SystemInfo.systemMemorySize;
        }
        catch (System.Exception)
        {

            Debug.LogWarning("Can't obtain devices props");
        }


        try
        {
            names = QualitySettings.names;
            // With fewer than four quality levels the fixed indices 1 to 3 could be out of range,
            // so the current setting is left untouched.
            if (names != null && names.Length >= 4)
            {
                // Tiers: 4+ cores with over 1500 MB gives 4 (3 where there are only four levels),
                // and 4+ cores with 801-1500 MB gives
                // 3. 2-3 cores with over 800 MB gives 2, and 800 MB or less gives 1. Anything
                // else, such as one core with over 800 MB, gives 0. Passing true also applies the
                // expensive changes.
                if (processorCount >= 4 && systemMemorySize > 1500)
                {
                    QualitySettings.SetQualityLevel(Mathf.Min(4, names.Length - 1), true);
                    // Uses the same clamped index as the line above, so the logged name matches
                    // the applied level.
                    Debug.Log("Quality Settings: " + names[Mathf.Min(4, names.Length - 1)] + " " + processorCount + " " + systemMemorySize + "Mb");
                }
                else if (processorCount >= 4 && systemMemorySize <= 1500 && systemMemorySize > 800)
                {
                    QualitySettings.SetQualityLevel(3, true);
                    Debug.Log("Quality Settings: " + names[3] + " " + processorCount + " " + systemMemorySize + "Mb");
                }
                else if (processorCount < 4 && processorCount >= 2 && systemMemorySize > 800)
                {
                    // For example, 2 cores with 4096 MB reach this branch, while 4 cores with 600
                    // MB fall through to level 1 below.
                    QualitySettings.SetQualityLevel(2, true);
                    Debug.Log("Quality Settings: " + names[2] + " " + processorCount + " " + systemMemorySize + "Mb");
                }
                else if (systemMemorySize <= 800)
                {
                    QualitySettings.SetQualityLevel(1, true);
                    Debug.Log("Quality Settings: " + names[1] + " " + processorCount + " " + systemMemorySize + "Mb");
                }
                else
                {
                    QualitySettings.SetQualityLevel(0, true);
                    Debug.Log("Quality Settings: " + names[0] + " " + processorCount + " " + systemMemorySize + "Mb");
                }
            }
        }
        catch (System.Exception)
        {
            Debug.LogWarning("Can't set quality settings");
        }

        StartCoroutine(ShowNextScene());
    }

    IEnumerator ShowNextScene()
    {

        yield return new WaitForSeconds(timeShowingIntro);

        // An empty or missing name keeps the intro scene open and only logs a warning.
        if (!string.IsNullOrEmpty(nextScene))
        {

            Application.LoadLevel(nextScene);
        }
        else
        {
            Debug.LogWarning("Don't have write Scene name to load.");
        }
    }


}
