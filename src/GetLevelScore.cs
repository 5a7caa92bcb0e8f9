/*
 * Shows GameScore.score once, on this object's UILabel, at start.
 */
using UnityEngine;

public class GetLevelScore : MonoBehaviour
{
	private UILabel score;



	void Start ()
	{
		score = GetComponent<UILabel> ();
		score.text = GameScore.score.ToString ();
	}

}
