using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The tutorial's dialog, parent of its TutorialTrigger zones. ShowTutorial shows TutorialDialog's
/// lines from the current one to the end of its section, one every secondsPerLine seconds or at a
/// click; isDialog holds everyone still meanwhile. The agent first facing the objective
/// (isObjective) shows the next section too. Past the last line the mission is accomplished.
/// With dialogs off, the zones only move the current line with SetIndex.
/// </summary>
public class TutorialManager : MonoBehaviour
{
	public static bool isDialog;
	public static bool isObjective;

	/// <summary>
	/// Where the lines show.
	/// </summary>
	public UILabel label;

	public float secondsPerLine = 4;

	/// <summary>
	/// Line where each section ends (exclusive), in DialogTypeTutorial values: the start and TAB,
	/// speed, the first guard, the wife and kids, turns, the mother's birthday, the objective, the end.
	/// </summary>
	public int[] sectionEnds = { 6, 10, 16, 19, 22, 25, 28, 34 };

	int index;
	int sectionEnd;
	float lineTime;
	bool objectiveShown;

	void Start()
	{
		if (!TutorialDialog.tutorialActivate)
			TutorialDialog.TutorialMessages();

		isDialog = false;
		isObjective = false;
		index = 0;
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

		lineTime += Time.deltaTime;
		if (lineTime >= secondsPerLine || Input.GetMouseButtonDown(0))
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

	/// <summary>
	/// Shows the section that starts at the current line; while lines still show, the next section
	/// follows them.
	/// </summary>
	void ShowTutorial()
	{
		int from = isDialog ? sectionEnd : index;
		if (from >= Lines.Count)
			return;

		int end = Lines.Count;
		foreach (int e in sectionEnds)
		{
			if (e > from)
			{
				end = e;
				break;
			}
		}
		sectionEnd = end;
		if (!isDialog)
		{
			isDialog = true;
			ShowLine();
		}
	}

	void SetIndex(int newIndex)
	{
		index = newIndex;
	}

	void ShowLine()
	{
		lineTime = 0;
		label.text = Lines[(DialogTypeTutorial)index];
	}

	Dictionary<DialogTypeTutorial, string> Lines
	{
		get { return TutorialDialog.GlobalTutorialDialogs[DialogLanguage.English]; }
	}
}
