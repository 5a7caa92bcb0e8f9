// The start: does the Unity host's part for the first scene ([1]LogoFenterio) and nothing more.
// It lays out the logo scene's objects as the Editor would, runs frames until the intro loads the
// next scene, and prints what came out. Run it twice: the second run finds the save of the first.
using System;
using System.Linq;
using UnityEngine;

class Program
{
	static void Main ()
	{
		// The scene's object, set up while inactive as a scene load does, then activated (Awake).
		GameObject logo = new GameObject ("GameSetup");
		logo.SetActive (false);
		GameSetup setup = logo.AddComponent<GameSetup> ();
		setup.player = new Player ();
		setup.achievements = 48;
		setup.MagnifiCENTS = 500;
		Intro intro = logo.AddComponent<Intro> ();
		intro.nextScene = "[3]MainMenu";
		bool saved = PlayerPrefs.HasKey ("AA") && PlayerPrefs.GetString ("AA") != string.Empty;
		Console.WriteLine (saved ? "A save was found: loading it." : "No save yet: building it.");
		logo.SetActive (true);

		for (int frame = 0; frame < 10000 && Application.loadedLevelName != intro.nextScene; frame++)
			EngineLoop.Frame (1f / 30f);

		GameManager save = GameManager.AA;
		Console.WriteLine ("Scene loaded:  " + Application.loadedLevelName + " after " + Time.time.ToString ("0.0") + " s");
		Console.WriteLine ("Quality level: " + QualitySettings.GetQualityLevel ());
		Console.WriteLine ("Weapons:       " + string.Join (", ", save.Weapons.Select (w => w.WeaponName)));
		Console.WriteLine ("Levels:        " + save.Levels.Count + " (" + save.Levels.Count (l => l.LevelComplete) + " complete)");
		Console.WriteLine ("Coins:         " + save.MagnifiCENTS);
		Console.WriteLine ("Saved in:      " + PlayerPrefs.path);
	}
}
