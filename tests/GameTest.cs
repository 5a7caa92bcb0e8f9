using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is static state: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty scene, empty prefs and a fresh save object, at time zero.
/// </summary>
public abstract class GameTest
{
	protected GameTest ()
	{
		EngineLoop.Reset ();
		PlayerPrefs.path = Path.Combine (Path.GetTempPath (), "game-tests-" + Environment.ProcessId + ".xml");
		PlayerPrefs.DeleteAll ();
		GameManager.AA = new GameManager ();
		Application.loadedLevelName = "";
		GamePlayManager.InGameScreen = InGameScreens.Tactic;
		// The mission flags are static, as in the game: leave them as a fresh level finds them.
		MissionAccomplished.assassinationAccomplished = MissionAccomplished.demolitionAccomplished = false;
		MissionAccomplished.timeFinished = MissionAccomplished.playerKilled = false;
		MissionAccomplished.showWinWindow = MissionAccomplished.showLoseWindow = false;
		Timer.stopTime = false;
		TutorialManager.isDialog = TutorialManager.isObjective = false;
		GamePlayManager.armingBomb = null;
	}

	/// <summary>As a scene load does: the object is built inactive, its Inspector fields set, then activated.</summary>
	protected static T Place<T> (string name, Action<T> inspector = null, Transform parent = null) where T : MonoBehaviour
	{
		GameObject go = new GameObject (name);
		go.SetActive (false);
		if (parent != null)
			go.transform.parent = parent;
		T script = go.AddComponent<T> ();
		if (inspector != null)
			inspector (script);
		go.SetActive (true);
		return script;
	}

	/// <summary>The logo scene's GameSetup, as the example lays it out: builds or loads the save.</summary>
	protected static GameSetup Launch (bool deleteData = false)
	{
		return Place<GameSetup> ("GameSetup", s => {
			s.player = new Player ();
			s.achievements = 48;
			s.MagnifiCENTS = 500;
			s.DeleteData = deleteData;
		});
	}

	/// <summary>A relaunch: the save object is dropped and the prefs file is read again.</summary>
	protected static void Relaunch ()
	{
		EngineLoop.Reset ();
		GameManager.AA = new GameManager ();
		PlayerPrefs.path = PlayerPrefs.path;
	}
}
