/*
 * Holds the tutorial dialogue lines in static dictionaries keyed by language and
 * DialogTypeTutorial. TutorialMessages fills the English table with one line per key, registers
 * that table under DialogLanguage.English in GlobalTutorialDialogs and then sets tutorialActivate.
 * It follows the same pattern as LoadingMessages but with a separate key type, so tutorial lines
 * and loading tips never share a table.
 */
using UnityEngine;
using System.Collections.Generic;

public class TutorialDialog : MonoBehaviour
{
	/// <summary>
	/// Readers index language then line; a missing language or line key throws
	/// KeyNotFoundException, so nothing should read this before TutorialMessages has run.
	/// </summary>
	public static Dictionary<DialogLanguage, Dictionary<DialogTypeTutorial,string>>
	GlobalTutorialDialogs = new Dictionary<DialogLanguage, Dictionary<DialogTypeTutorial,string>>();
	/// <summary>
	/// Same instance that GlobalTutorialDialogs holds for English, so changes to it are visible
	/// through the outer table as well.
	/// </summary>
	public static Dictionary<DialogTypeTutorial, string> TutorialEnglish = 
	new Dictionary<DialogTypeTutorial,string>();

	/// <summary>
	/// Flag that callers can test before calling TutorialMessages; nothing in this class checks it,
	/// so guarding against a second call is the caller's job.
	/// </summary>
	public static bool tutorialActivate = false;

	/// <summary>
	/// Must run once per session: the static tables survive across scenes, and a repeated call
	/// throws ArgumentException at the first duplicate Add, before reaching the registration or the
	/// flag.
	/// </summary>
	public static void TutorialMessages()
	{
		// Keys run from Tuto0 to Tuto32 with an extra Tuto13a between Tuto13 and Tuto14, giving 34
		// entries in all.
		TutorialEnglish.Add(DialogTypeTutorial.Tuto0, "Agent A.: “Sally, hey Sally, helloooo, Miss Sexpun, lady Sexybuns, you awake?”");
		TutorialEnglish.Add(DialogTypeTutorial.Tuto1, "Sally Sexpun: “Well I am now. What are you doing there? Agent, Are you drunk?”");
		TutorialEnglish.Add(DialogTypeTutorial.Tuto2, "Agent A.: “Not drunk…Awesome!…and tipsy. But hey, could you help me kill everyone in the office?“");
		TutorialEnglish.Add(DialogTypeTutorial.Tuto3, "Sally Sexpun: “Would you mind filling me up, with that information?”");
		TutorialEnglish.Add(DialogTypeTutorial.Tuto4, "Agent A.: “It’s a dare, baby…I’m a dare-devil, next thing is a bat. but first… Why am I not moving?!”");
		TutorialEnglish.Add(DialogTypeTutorial.Tuto5, "Sally Sexpun: “It’s called -TEQUILA-. Here, Let me guide you. Before moving you have to know where you are going.Press “TAB” to go to the tactical screen and plan your movement. After that, you´ll start moving. It’s not that –Hard-, is it?”");
		TutorialEnglish.Add(DialogTypeTutorial.Tuto6, "Agent A.: “Why am I moving so slow?! Faster I want to go FASTER”");
		TutorialEnglish.Add(DialogTypeTutorial.Tuto7, "Sally Sexpun: “Remember fast is not always better. Remind me why do I work for you again?”");
		TutorialEnglish.Add(DialogTypeTutorial.Tuto8, "Agent A.: “Arts Major sweetheart, now… I WANT TO GO FASTER !!!”");
		TutorialEnglish.Add(DialogTypeTutorial.Tuto9, "Sally Sexpun: “…sigh… press the “W” key or the “UP” arrow key to speed up, press the “S” key or the “DOWN” arrow key to take it ssloower. You can walk, run, stand still or just fuck off”");
		TutorialEnglish.Add(DialogTypeTutorial.Tuto10, "Agent A.: “HEY!...it works!”");
		TutorialEnglish.Add(DialogTypeTutorial.Tuto11, "Sally Sexpun: “Agent, there’s a guard behind the next corner”");
		TutorialEnglish.Add(DialogTypeTutorial.Tuto12, "Agent A.: “Alright, killing, how was that done again?”");
		TutorialEnglish.Add(DialogTypeTutorial.Tuto13, "Sally Sexpun: “You could hire them as a personal assistant…or plan ahead. Press “TAB” to go to the tactical screen. When in there, select the weapon you want to use and then select the unsuspecting target you want to kill.");
		// Tuto13a continues the Tuto13 line with the same speaker, so that longer instruction is
		// split across two keys.
		TutorialEnglish.Add(DialogTypeTutorial.Tuto13a, "Sally Sexpun: When at the right distance, the pain will unleash itself. I know you are drunk, but please don´t try to killthem with that big stick of yours.");
		TutorialEnglish.Add(DialogTypeTutorial.Tuto14, "Agent A.: “Ohhh Sally you really know my bottoms”");
		TutorialEnglish.Add(DialogTypeTutorial.Tuto15, "Sally Sexpun: “Agent, remember every person working might have a wife and kids”");
		TutorialEnglish.Add(DialogTypeTutorial.Tuto16, "Agent A.: “Are you suggesting a story of revenge? ”");
		TutorialEnglish.Add(DialogTypeTutorial.Tuto17, "Sally Sexpun: “No, that might take serious writers.”");
		TutorialEnglish.Add(DialogTypeTutorial.Tuto18, "Agent A.: “I guess he´s not getting to Little Timmy´s ball game”");
		TutorialEnglish.Add(DialogTypeTutorial.Tuto19, "Sally Sexpun: “You might want to remember that combat happens by turns and you can change weapons at any moment during combat through the Tactical Screen, So you can choose if he’ll have an open casket”");
		TutorialEnglish.Add(DialogTypeTutorial.Tuto20, "Agent A.: “and you might want to remember me about my mother’s birthday”");
		TutorialEnglish.Add(DialogTypeTutorial.Tuto21, "Sally Sexpun: “You could spare this guys life, so he can call his mom on her birthday also”");
		TutorialEnglish.Add(DialogTypeTutorial.Tuto22, "Agent A.: “I heard him saying your sexpuns are really bad”");
		TutorialEnglish.Add(DialogTypeTutorial.Tuto23, "Sally Sexpun: “Try to catch him off guard then, if he´s giving you his back when you initiate combat you´ll get two attacks before he can react. But that works both ways, so watch your back!”");
		TutorialEnglish.Add(DialogTypeTutorial.Tuto24, "Agent A.: “So, what should I do?”");
		TutorialEnglish.Add(DialogTypeTutorial.Tuto25, "Sally Sexpun: “You? Nothing. You should wait for the player to make that choice ”");
		TutorialEnglish.Add(DialogTypeTutorial.Tuto26, "Agent A.: “So –player- are you happy with that choice? I am, but you know, I’m AWESOME”");
		TutorialEnglish.Add(DialogTypeTutorial.Tuto27, "Sally Sexpun: “You managed to end the tutorial. Congratulations, you don’t suck…not as well as I do anyways…A hint, in the options screen you can turn off the dialogues to shut everyone up and have a narrative free experience.”");
		TutorialEnglish.Add(DialogTypeTutorial.Tuto28, "Agent A.:“We have that option for un-funny people and some species of hamsters”");
		TutorialEnglish.Add(DialogTypeTutorial.Tuto29, "Sally Sexpun: “Agent, After a mission you will receive money that you can use in the store.”");
		TutorialEnglish.Add(DialogTypeTutorial.Tuto30, "Agent A.:“How are they called? Magnifi-cents? Hey but I´m drunk in a building, how will I get my new equipment? Who is selling it? Can I kill him? THIS MAKES NO SENSE”");
		TutorialEnglish.Add(DialogTypeTutorial.Tuto31, "Sally Sexpun: “Yeah and this is just the beginning of the game.”");
		TutorialEnglish.Add(DialogTypeTutorial.Tuto32, "Agent A.: “Agent Awesome is not a game, is a life changing experience…So start looking for a shrink”");

		// Registering only after every Add has succeeded means GlobalTutorialDialogs holds English
		// only when the table is complete.
		GlobalTutorialDialogs.Add(DialogLanguage.English, TutorialEnglish);
		// Set last, so a throw during filling leaves the flag false.
		tutorialActivate = true;
	}
}
