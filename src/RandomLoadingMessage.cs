/*
 * Shows one random English loading tip in the attached UILabel at start, filling the tip tables
 * first if needed.
 */
using UnityEngine;

public class RandomLoadingMessage : MonoBehaviour {

	int textSelected;

	UILabel label;

	// Use this for initialization
	void Start () 
	{
		if (!LoadingMessages.dialogActivate)
		{
			LoadingMessages.LoadMessages();
		}
			
			if(label==null)
			{
				label = this.GetComponent<UILabel>();
			}
			textSelected = UnityEngine.Random.Range(0, 30);
			label.text = LoadingMessages.GlobalDialogs[DialogLanguage.English][(DialogType)textSelected];
	}
}
