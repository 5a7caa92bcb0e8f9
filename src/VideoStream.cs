/*
 * On Start, removes the BGM-tagged object and plays a full-screen movie that input can cancel.
 * Non-ending videos load Level_DM_0 asynchronously straight away. Ending videos wait 2 s, show and
 * fade the logo, play surpriseDialog, and load the credits scene after length2 seconds.
 */
using UnityEngine;
using System.Collections;

public class VideoStream : MonoBehaviour
{
    public string movie;
    public GameObject loading;
    public bool endingVideo;
    float timer = 0;
    public float length;
    public float length2;

    public GameObject logo;
    public AudioClip surpriseDialog;

    private void Awake()
    {
    }

    // Use this for initialization
    void Start ()
    {
        Destroy(GameObject.FindWithTag("BGM"));
        Handheld.PlayFullScreenMovie(movie, Color.black, FullScreenMovieControlMode.CancelOnInput);
        if (endingVideo)
        {
            Invoke("SurpriseDialog", 2f);
        }
        else
        {
            LoadLevel("Level_DM_0");
        }
	}

    // Update is called once per frame
    void Update()
    {
    }

    void SurpriseDialog()
    {
        logo.SetActive(true);
        // Fades the logo's alpha to 0 over one second.
        iTween.FadeTo(logo, new Hashtable()
        {
            { "alpha", 0f},
            { "amount", 1f},
            { "time", 1f}
        });
        audio.clip = surpriseDialog;
        audio.Play();
        // Invoke needs a parameterless method, so this runs the credits overload of LoadLevel.
        Invoke("LoadLevel", length2);
    }

    void LoadLevel()
    {
        loading.SetActive(true);
        Application.LoadLevelAsync("[16]Credits");
    }

    void LoadLevel(string levelName)
    {
        loading.SetActive(true);
        Application.LoadLevelAsync(levelName);
    }
}
