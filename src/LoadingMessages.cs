/*
 * Holds the loading-screen tips in static dictionaries keyed by language and DialogType.
 * LoadMessages fills the English table, registers it under DialogLanguage.English in GlobalDialogs
 * and sets dialogActivate, which RandomLoadingMessage checks so the fill runs only once. Because
 * the tables are static, their contents outlive any single instance or scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class LoadingMessages : MonoBehaviour {

	public DialogType text;

	UILabel textInfo;

	/// <summary>
	/// The outer key is the language and the inner key the tip; readers index both levels directly,
	/// so a missing language or tip throws KeyNotFoundException.
	/// </summary>
	public static Dictionary<DialogLanguage, Dictionary<DialogType,string>>
		GlobalDialogs = new Dictionary<DialogLanguage, Dictionary<DialogType,string>>();
	/// <summary>
	/// Filled only by LoadMessages; it is the same instance stored in GlobalDialogs, so later edits
	/// to it show through GlobalDialogs too.
	/// </summary>
	public static Dictionary<DialogType, string> InfoEnglish = 
		new Dictionary<DialogType,string>();

	public static Dictionary<DialogType,string> InfoSpanish = 
		new Dictionary<DialogType,string>();

	/// <summary>
	/// Set once the English table is registered; it is what prevents a second LoadMessages call,
	/// which would throw ArgumentException on the first duplicate Add.
	/// </summary>
	public static bool dialogActivate = false;

		
	/// <summary>
	/// Must run at most once: Dictionary.Add rejects duplicate keys, so a second call throws at the
	/// first line and leaves GlobalDialogs unchanged. Entries Info0 through Info29 give thirty
	/// tips, matching the Random.Range(0, 30) draw in RandomLoadingMessage.
	/// </summary>
	public static void LoadMessages()
		{
		// Each DialogType gets exactly one entry here; adding a tip means adding the enum member,
		// an Add here, and raising the upper bound of the random draw.
		InfoEnglish.Add(DialogType.Info0, "E.V.I.L. Henchmen are dumb! They will only detect you if you are right in front of them. (Someone at the HR Department should be fired).");
		InfoEnglish.Add(DialogType.Info1, "Feel the Awesomeness! Replay earlier levels with your new upgrades and kick some ass.");
		InfoEnglish.Add(DialogType.Info2, "Because we want our game to artificially last longer you will have to play some levels twice.Hey, appreciate our honesty.");
		InfoEnglish.Add(DialogType.Info3, "Want a challenge? Try and complete a level just using the Tactical Screen once.");
		InfoEnglish.Add(DialogType.Info4, "Want a challenge? Try and complete a level just using the Tactical Screen once.");
		InfoEnglish.Add(DialogType.Info5, "E.V.I.L. Henchmen have families too! Remember, you can finish a level without killing any of theHenchmen. Think of the kids!");
		InfoEnglish.Add(DialogType.Info6, "Some say E.V.I.L. was founded by Satan himself when he was expelled from heaven, others say it was founded by a drunk Mitt Romney on the 80´s. No one knows for sure.");
		InfoEnglish.Add(DialogType.Info7, "E.V.I.L. is the parent company of Monsanto, Wal-Mart, Blackwater and Activision.");
		InfoEnglish.Add(DialogType.Info8, "E.V.I.L. is the proud inventor of Microtransactions, DLC and DRM policies.");
		InfoEnglish.Add(DialogType.Info9, "E.V.I.L. has more cash reserves than those of Mexico, Colombia and Myanmar combined.");
		InfoEnglish.Add(DialogType.Info10, "Watch your back! If an enemy catches you off-guard he will attack you twice before you can react.");
		InfoEnglish.Add(DialogType.Info11, "The mothers of the developers behind Agent Awesome officially recognized it as the best game in the universe.");
		InfoEnglish.Add(DialogType.Info12, "Failing a mission over and over? Try bringing different gear, you can´t shoot yourself out of every problem!");
		InfoEnglish.Add(DialogType.Info13, "Guns don't kill people. Agent Awesome kills people. And dogs. And drones. And aliens. He basically  kills everything.");
		InfoEnglish.Add(DialogType.Info14, "Have you seen a bathroom in any of the levels yet? No? Why? E.V.I.L.");
		InfoEnglish.Add(DialogType.Info15, "Food fights at the cafeteria are now banned due to horrifying casualty numbers.");
		InfoEnglish.Add(DialogType.Info16, "The Bacon Bomb was originally developed to cut in line at fast food joints and Game Expos.");
		InfoEnglish.Add(DialogType.Info17, "The Bacon Bomb is actually seven degrees away from Kevin Bacon.");
		InfoEnglish.Add(DialogType.Info18, "You can use Magnificents to buy stuff at the store (MagnifiCENTS, see what we did there?.");
		InfoEnglish.Add(DialogType.Info19, "Did you know Garrote means club in spanish? Neither did our R&D team. Billions of dollars wasted on a club with a face on it.");
		InfoEnglish.Add(DialogType.Info20, "Agent Awesome favorite drink is your tears.");
		InfoEnglish.Add(DialogType.Info21, "Koalas are one of the cuddliest animals on earth. That´s why E.V.I.L. developed the Kombat-Motherfucking-Koala.");
		InfoEnglish.Add(DialogType.Info22, "Regular Koalas are constantly high on eucalyptus. Kombat Koalas are high on your suffering.");
		InfoEnglish.Add(DialogType.Info23, "At the E.V.I.L. Innovation Lab we developed the Flying Laser Shark just to make little kids cry.");
		InfoEnglish.Add(DialogType.Info24, "E.V.I.L. would like to remind our employees that this year's employee appreciation picnic will be happening February the 30th.");
		InfoEnglish.Add(DialogType.Info25, "Earn Magnificents and upgrade your gear by killing people. Capitalism at its best.");
		InfoEnglish.Add(DialogType.Info26, "Gene splicing our Henchmen with Goldfish’s had the unintended effect of them forgetting you were there the moment you get out of their line of sight.");
		InfoEnglish.Add(DialogType.Info27, "Employees found using their social media accounts at work will be fired. Out of a cannon. Into the sun.");
		InfoEnglish.Add(DialogType.Info28, "Please remember not to leave food at your desk. That´s how you get ants.");
		InfoEnglish.Add(DialogType.Info29, "To the person who left their family pictures right next to our stack of assassination targets; you really only have yourself to blame.");

		// Registering after all Adds means GlobalDialogs never exposes a partly filled English
		// table to readers that run later.
		GlobalDialogs.Add(DialogLanguage.English, InfoEnglish);
		// Set last, so the flag is true only when the whole fill succeeded.
		dialogActivate = true;
	}
}
