using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The tutorial's dialog, parent of its TutorialTrigger zones. ShowTutorial shows TutorialDialog's
/// lines from the current one to the end of its section, the next at each click; isDialog holds
/// everyone still meanwhile. The agent first facing the objective (isObjective) shows the next
/// section too. Past the last line the mission is accomplished. With dialogs off, the zones only
/// move the current line with SetIndex.
/// </summary>
public class TutorialManager : MonoBehaviour
{
	public static bool isDialog;
	public static bool isObjective;

	/// <summary>
	/// Where the lines show.
	/// </summary>
	public UILabel label;

	/// <summary>
	/// Line where each section ends (exclusive), in DialogTypeTutorial values, in order; the last
	/// section ends with the lines.
	/// </summary>
	public int[] sectionEnds;

	int index;
	int sectionEnd;
	bool objectiveShown;

	void Start()
	{
		if (!TutorialDialog.tutorialActivate)
			TutorialDialog.TutorialMessages();

		isDialog = false;
		isObjective = false;
	}

	void Update()
	{
		if (!isDialog)
		{
			if (isObjective && !objectiveShown)
			{
				objectiveShown = true;
				ShowTutorial();
			}
			return;
		}

		if (Input.GetMouseButtonDown(0))
		{
			index++;
			if (index < sectionEnd)
			{
				ShowLine();
			}
			else
			{
				isDialog = false;
				label.text = string.Empty;
				if (index >= Lines.Count)
					MissionAccomplished.assassinationAccomplished = true;
			}
		}
	}

	void ShowTutorial()
	{
		sectionEnd = Lines.Count;
		foreach (int end in sectionEnds)
		{
			if (end > index)
			{
				sectionEnd = end;
				break;
			}
		}
		isDialog = true;
		ShowLine();
	}

	void SetIndex(int newIndex)
	{
		index = newIndex;
	}

	void ShowLine()
	{
		label.text = Lines[(DialogTypeTutorial)index];
	}

	Dictionary<DialogTypeTutorial, string> Lines
	{
		get { return TutorialDialog.GlobalTutorialDialogs[DialogLanguage.English]; }
	}
}
