/*
 * Scrolls the credits upward from initPos at speed units per second until their local y reaches
 * endPos, swapping in this scene's music when music is on; Escape loads level select.
 */
using UnityEngine;

public class CreditsManager : MonoBehaviour {
	public Transform credits;
	public float initPos;
	public float endPos = 7000;
	public float speed = 1.0f;
	public GameObject bgm;
	private float curPos;
	// Use this for initialization
	void Start () {
		DataManager.Load ();
		if (GameManager.AA.MusicOnOff) {
			GameObject bgmObj = GameObject.FindWithTag ("BGM");
			
			if (bgmObj) {
				Object.Destroy (bgmObj);
			}
			
			bgm.SetActive (true);
		}

		credits.localPosition = new Vector3(0,initPos,0);
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevelAsync ("[5]LevelSelect");
		}

		if (credits.transform.localPosition.y < endPos) {
			// initPos doubles as the running position, so with speed 1 it grows by one unit per
			// second of frame time.
			initPos += Time.deltaTime * speed;
			credits.localPosition = new Vector3 (0, initPos, 0);
		}
	}
}
