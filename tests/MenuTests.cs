using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Splash, movies, loading tips, campaign, level select, elevator, options, credits, score screens, scenery.</summary>
public class MenuTests : GameTest
{
	/// <summary>
	/// Swaps in a fresh GameManager before loading, so a field set only on the old object in memory
	/// cannot pass an assert; the loaded object then stays as GameManager.AA for the rest of the
	/// test.
	/// </summary>
	static GameManager Saved ()
	{
		GameManager.AA = new GameManager ();
		DataManager.Load ();
		return GameManager.AA;
	}

	[Fact]
	public void SplashChoosesQualityThenLoadsTheNextScene ()
	{
		SystemInfo.processorCount = 4;
		SystemInfo.systemMemorySize = 2048;
		Place<Intro> ("Intro", s => s.nextScene = "[3]MainMenu");

		// After 4.9 s nothing is loaded and 0.2 s more loads the next scene, so the switch falls
		// between 4.9 and 5.1 s; the quality level is already chosen by 4.9 s.
		EngineLoop.Run (4.9f);
		Assert.Equal (4, QualitySettings.GetQualityLevel ());
		Assert.Equal ("", Application.loadedLevelName);
		EngineLoop.Run (0.2f);
		Assert.Equal ("[3]MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void SplashTiersAndNoSceneNamed ()
	{
		Application.loadedLevelName = "[1]LogoFenterio";
		// Each row is cores, memory in MB and the expected quality level: 4 cores with 1200 MB
		// give 3, 2 with 1024 give 2, 8 with only 512 give 1, and a single core gives 0.
		int[,] cases = { { 4, 1200, 3 }, { 2, 1024, 2 }, { 8, 512, 1 }, { 1, 1024, 0 } };
		for (int c = 0; c < cases.GetLength (0); c++) {
			SystemInfo.processorCount = cases [c, 0];
			SystemInfo.systemMemorySize = cases [c, 1];
			Place<Intro> ("Intro", s => s.nextScene = "");
			// Each row places a new Intro without clearing the scene, and 6 s is past the switch
			// time seen in the first test.
			EngineLoop.Run (6f);
			Assert.Equal (cases [c, 2], QualitySettings.GetQualityLevel ());
		}
		// The Inspector leaves an unset string empty: a warning, nothing loaded.
		Assert.Equal ("[1]LogoFenterio", Application.loadedLevelName);
	}

	[Fact]
	public void IntroMovieLoadsTheFirstLevel ()
	{
		new GameObject ("Music").tag = "BGM";
		GameObject loading = new GameObject ("Loading");
		loading.SetActive (false);
		Place<VideoStream> ("Video", s => { s.movie = "Intro.mp4"; s.loading = loading; });

		// One frame does the whole hand-off: the BGM-tagged object is gone, the movie played, the
		// loading screen shown and the first level loaded.
		EngineLoop.Frame (0.05f);

		Assert.Null (GameObject.FindWithTag ("BGM"));
		Assert.Equal ("Intro.mp4", Handheld.playedMovies.Last ());
		Assert.True (loading.activeSelf);
		Assert.Equal ("Level_DM_0", Application.loadedLevelName);
	}

	[Fact]
	public void EndingMovieShowsTheLogoPlaysTheDialogThenCredits ()
	{
		GameObject logo = GameObject.CreatePrimitive (PrimitiveType.Plane);
		logo.SetActive (false);
		GameObject loading = new GameObject ("Loading");
		loading.SetActive (false);
		AudioClip dialog = new AudioClip ("Surprise", 4f);
		VideoStream video = Place<VideoStream> ("Video", s => {
			s.gameObject.AddComponent<AudioSource> ();
			s.movie = "Ending.mp4";
			s.endingVideo = true;
			s.logo = logo;
			s.loading = loading;
			s.surpriseDialog = dialog;
			s.length2 = 5f;
		});

		// With a 4 s dialog and length2 of 5 s, the asserts bracket the logo showing and the
		// dialog playing by 2.5 s, the logo's alpha at 0 by 3.5 s, and the credits loading by 8 s.
		EngineLoop.Run (2.5f);
		Assert.True (logo.activeSelf);
		Assert.Contains (dialog, video.audio.played);
		Assert.Equal ("", Application.loadedLevelName);
		EngineLoop.Run (1f);
		Assert.Equal (0f, logo.renderer.material.color.a);
		EngineLoop.Run (4.5f);
		Assert.Equal ("[16]Credits", Application.loadedLevelName);
	}

	[Fact]
	public void LoadingScreensShowATipFromTheTable ()
	{
		UILabel first = Place<RandomLoadingMessage> ("Tip", s => s.gameObject.AddComponent<UILabel> ()).GetComponent<UILabel> ();
		UILabel second = Place<RandomLoadingMessage> ("Tip", s => s.gameObject.AddComponent<UILabel> ()).GetComponent<UILabel> ();
		EngineLoop.Frame (0.05f);

		// Each label is only checked for holding some value of the English table, not for
		// differing from the other.
		Assert.Contains (first.text, LoadingMessages.InfoEnglish.Values);
		Assert.Contains (second.text, LoadingMessages.InfoEnglish.Values);
		Assert.Equal (30, LoadingMessages.InfoEnglish.Count);
		Assert.Single (LoadingMessages.GlobalDialogs);
	}

	[Fact]
	public void CampaignResumesTheLastLevelAndFinishingOneAdvances ()
	{
		Launch ();
		Application.loadedLevelName = "[3]MainMenu";
		// Clicking the campaign button from the main menu stores the current scene as LastScene in
		// the save.
		Click (Place<LevelToLoad> ("UI-Campaign"));
		Assert.Equal ("[3]MainMenu", Saved ().LastScene);

		Application.loadedLevelName = "[4]Campaign";
		LastLevel resume = Place<LastLevel> ("UI-Play");
		UISprite face = Place<CampaignFaces> ("Face", s => s.gameObject.AddComponent<UISprite> ()).GetComponent<UISprite> ();
		// On a fresh save the first campaign frame leaves Level_DM_0 as LastLevel and the face
		// shows its number.
		EngineLoop.Frame (0.05f);
		Assert.Equal ("Level_DM_0", Saved ().LastLevel);
		Assert.Equal ("0", face.spriteName);
		// The level resumed is the one played: its number is saved as the actual level.
		GameManager.AA.LastLevel = "Level_DM_8";
		// LastLevel was set on the object Saved just loaded, so the click resumes level 8 with no
		// save in between, loading it within 0.1 s.
		Click (resume);
		EngineLoop.Run (0.1f);
		Assert.Equal ("Level_DM_8", Application.loadedLevelName);
		Assert.Equal (8, Saved ().ActualLevelID);

		// Every level from 0 to 12 continues to the campaign with the next one saved; (i + 1) % 13
		// wraps, so after Level_DM_12 the saved level is Level_DM_0. EngineLoop.Reset empties the
		// scene each pass so only the new Continue button is there.
		for (int i = 0; i <= 12; i++) {
			EngineLoop.Reset ();
			Application.loadedLevelName = "Level_DM_" + i;
			LastLevel next = Place<LastLevel> ("UI-Continue");
			EngineLoop.Frame (0.05f);
			Click (next);
			EngineLoop.Run (0.1f);
			Assert.Equal ("[4]Campaign", Application.loadedLevelName);
			Assert.Equal ("Level_DM_" + (i + 1) % 13, Saved ().LastLevel);
		}
	}

	[Fact]
	public void ComicScenesLoadTheNextOne ()
	{
		Application.loadedLevelName = "LevelAA_3";
		Place<NextMission> ("Next");
		EngineLoop.Frame (0.05f);
		Assert.Equal ("LevelAA_4", Application.loadedLevelName);

		// This script is placed while the name is still LevelAA_4 and the name changes before the
		// frame, yet the campaign loads, so the name is read when the frame runs; LevelAA_12 leads
		// to the campaign.
		Place<NextMission> ("Next");
		Application.loadedLevelName = "LevelAA_12";
		EngineLoop.Frame (0.05f);
		Assert.Equal ("[4]Campaign", Application.loadedLevelName);
	}

	[Fact]
	public void CampaignFaceFollowsTheSelectorHidesForLevelZeroIgnoresOtherNames ()
	{
		// From the level select the face shows ActualLevelID; level 0 deactivates the face object;
		// from another scene with LastLevel LevelAA_3 the sprite keeps what it had.
		GameManager.AA.LastScene = "[5]LevelSelect";
		GameManager.AA.ActualLevelID = 7;
		UISprite face = Place<CampaignFaces> ("Face", s => s.gameObject.AddComponent<UISprite> ()).GetComponent<UISprite> ();
		EngineLoop.Frame (0.05f);
		Assert.Equal ("7", face.spriteName);

		GameManager.AA.ActualLevelID = 0;
		CampaignFaces tutorial = Place<CampaignFaces> ("Face", s => s.gameObject.AddComponent<UISprite> ());
		EngineLoop.Frame (0.05f);
		Assert.False (tutorial.gameObject.activeSelf);

		GameManager.AA.LastScene = "[3]MainMenu";
		GameManager.AA.LastLevel = "LevelAA_3";
		UISprite unmatched = Place<CampaignFaces> ("Face", s => s.gameObject.AddComponent<UISprite> ().spriteName = "5").GetComponent<UISprite> ();
		EngineLoop.Frame (0.05f);
		Assert.Equal ("5", unmatched.spriteName);
	}

	/// <summary>
	/// A level button as the scene lays it out: a black sprite and a collider for the level select
	/// to switch, with LoadData set.
	/// </summary>
	static LevelToLoad LevelButton (int i)
	{
		return Place<LevelToLoad> ("UI-ButtonLevel" + i, s => {
			s.gameObject.AddComponent<UISprite> ().color = Color.black;
			s.gameObject.AddComponent<BoxCollider> ();
			s.gameObject.AddComponent<LevelSelect> ();
			s.LoadData = true;
		});
	}

	[Fact]
	public void LevelSelectOpensCompletedLevelsAndLoadsTheCampaign ()
	{
		Launch ();
		// Level 0 is completed only in the saved prefs and cleared again in memory, so the buttons
		// can open only from what they load.
		GameManager.AA.Levels [0].LevelComplete = true;
		DataManager.Save ();
		GameManager.AA.Levels [0].LevelComplete = false;
		Application.loadedLevelName = "[5]LevelSelect";
		LevelToLoad open = LevelButton (1), shut = LevelButton (2);
		EngineLoop.Frame (0.05f);

		// With only level 0 complete, button 1 gets its sprite on, turned white, and its collider
		// on; button 2 has both off.
		Assert.True (open.GetComponent<UISprite> ().enabled);
		Assert.Equal (Color.white, open.GetComponent<UISprite> ().color);
		Assert.True (open.collider.enabled);
		Assert.False (shut.GetComponent<UISprite> ().enabled);
		Assert.False (shut.collider.enabled);

		// The click sets LastLevel and saves ActualLevelID 1 before loading the campaign, all
		// without a frame.
		Click (open);
		Assert.Equal ("Level_DM_1", GameManager.AA.LastLevel);
		Assert.Equal (1, Saved ().ActualLevelID);
		Assert.Equal ("[4]Campaign", Application.loadedLevelName);
		// The campaign shows and plays the level chosen.
		UISprite face = Place<CampaignFaces> ("Face", s => s.gameObject.AddComponent<UISprite> ()).GetComponent<UISprite> ();
		LastLevel play = Place<LastLevel> ("UI-Play");
		EngineLoop.Frame (0.05f);
		Assert.Equal ("1", face.spriteName);
		Click (play);
		EngineLoop.Run (0.1f);
		Assert.Equal ("Level_DM_1", Application.loadedLevelName);
	}

	[Fact]
	public void ResetSendsToTheLogoAndTheNextLaunchRebuilds ()
	{
		Launch ();
		// Three coins are saved before the reset, which leaves FirstPlay set; the next Launch then
		// yields 500 coins and FirstPlay false, as a rebuilt save.
		GameManager.AA.MagnifiCENTS = 3;
		DataManager.Save ();
		Application.loadedLevelName = "[5]LevelSelect";
		Click (Place<LevelToLoad> ("UI-Reset"));
		Assert.Equal ("[1]LogoFenterio", Application.loadedLevelName);
		Assert.True (Saved ().FirstPlay);

		Relaunch ();
		Launch ();
		Assert.False (GameManager.AA.FirstPlay);
		Assert.Equal (500, Saved ().MagnifiCENTS);
	}

	[Fact]
	public void ElevatorGoesToAnOpenFloorAndIgnoresALockedOne ()
	{
		Launch ();
		GameManager.AA.Levels [0].LevelComplete = true;
		DataManager.Save ();
		// The floors are cubes in front of the main camera so a mouse position from
		// WorldToScreenPoint lands on one; floor 2 is painted red and renamed "-1" as locked.
		Camera cam = new GameObject ("Camera").AddComponent<Camera> ();
		cam.tag = "MainCamera";
		GameObject one = GameObject.CreatePrimitive (PrimitiveType.Cube), two = GameObject.CreatePrimitive (PrimitiveType.Cube);
		one.name = "1";
		two.name = "2";
		one.transform.position = new Vector3 (0, 0, 10);
		two.transform.position = new Vector3 (0, 3, 10);
		GameObject car = new GameObject ("Elevador");
		car.AddComponent<MeshRenderer> ();
		Place<ElevatorManager> ("Elevator", s => {
			s.gameObject.AddComponent<AudioSource> ();
			s.active = Color.green;
			s.locked = Color.red;
			s.selected = Color.yellow;
			s.elevador = car;
			s.levels = new System.Collections.Generic.List<GameObject> { one, two };
		});
		EngineLoop.Frame (0.05f);
		Assert.Equal (Color.green, one.renderer.material.color);
		Assert.Equal (Color.red, two.renderer.material.color);
		Assert.Equal ("-1", two.name);

		// Holding the button on the locked floor for 5 s changes nothing and loads nothing.
		Input.mousePosition = cam.WorldToScreenPoint (two.transform.position);
		Input.SetMouseButton (0, true);
		EngineLoop.Run (5f);
		Assert.Equal (Color.red, two.renderer.material.color);
		Assert.Equal ("", Application.loadedLevelName);

		Input.SetMouseButton (0, false);
		Input.mousePosition = cam.WorldToScreenPoint (one.transform.position);
		Input.SetMouseButton (0, true);
		// On the open floor it turns the selected colour and the car's _LightMap offset passes 0.8
		// within 3 s; the campaign loads between 3 and 3.5 s, saving level 1 and the level select
		// as LastScene.
		EngineLoop.Run (3f);
		Assert.Equal (Color.yellow, one.renderer.material.color);
		Assert.True (car.renderer.material.GetTextureOffset ("_LightMap").y > 0.8f);
		Assert.Equal ("", Application.loadedLevelName);
		EngineLoop.Run (0.5f);
		Assert.Equal ("[4]Campaign", Application.loadedLevelName);
		Assert.Equal (1, Saved ().ActualLevelID);
		Assert.Equal ("[5]LevelSelect", GameManager.AA.LastScene);
	}

	[Fact]
	public void OptionsOpenAndCloseOverTheGui ()
	{
		GameObject gui = new GameObject ("GUI"), options = new GameObject ("Options");
		gui.tag = "GUI";
		options.tag = "GUIOptions";
		BackToGame back = Place<BackToGame> ("Back", s => s.rootOptions = options, options.transform);
		LevelOptions open = Place<LevelOptions> ("Options", s => s.rootGUI = gui, gui.transform);
		EngineLoop.Frame (0.05f);
		Assert.False (options.activeSelf);

		Click (open);
		Assert.True (options.activeSelf);
		Assert.False (gui.activeSelf);
		Click (back);
		Assert.True (gui.activeSelf);
		Assert.False (options.activeSelf);
	}

	[Fact]
	public void CreditsScrollToTheEndWithNewMusicAndEscapeLeaves ()
	{
		Launch ();
		GameObject oldMusic = new GameObject ("Music"), music = new GameObject ("CreditsMusic");
		oldMusic.tag = "BGM";
		music.SetActive (false);
		Transform credits = new GameObject ("Credits").transform;
		Place<CreditsManager> ("Credits", s => { s.credits = credits; s.endPos = 10f; s.speed = 100f; s.bgm = music; });

		// At speed 100 a second would go far past endPos 10, yet y is exactly 10, so the scroll
		// stops at the end; Assert.False on oldMusic holds because a destroyed UnityEngine.Object
		// converts to false.
		EngineLoop.Run (1f);
		Assert.False (oldMusic);
		Assert.True (music.activeSelf);
		Assert.Equal (10f, credits.localPosition.y);
		Assert.Equal ("", Application.loadedLevelName);
		Input.SetKey (KeyCode.Escape, true);
		EngineLoop.Frame (0.05f);
		Assert.Equal ("[5]LevelSelect", Application.loadedLevelName);
	}

	[Fact]
	public void ScoreScreensReadWhatTheLevelCollected ()
	{
		Launch ();
		Application.loadedLevelName = "Level_DM_1";
		Place<MissionAccomplished> ("Missions");
		EngineLoop.Frame (0.05f);
		// Score is fed after the first frame, as a level collects it: one entry in Enemies, a
		// heavy thug kill, then the assassination flag.
		GameScore.Instance.Enemies.Add (1);
		GameScore.Instance.ScoreKiller ((int)Characters.HeavyThug1, 2);
		MissionAccomplished.assassinationAccomplished = true;
		EngineLoop.Run (3.5f);
		Assert.True (MissionAccomplished.showWinWindow);
		// 200 for the heavy thug, 500 for each of no damage, undetected and all enemies, 100 for one weapon.
		Assert.Equal (1800, GameScore.score);

		// Reset and LoadLevel move to the campaign scene, where the three labels read the static
		// score on their first frame.
		EngineLoop.Reset ();
		Application.LoadLevel ("[4]Campaign");
		UILabel score = Place<GetLevelScore> ("Score", s => s.gameObject.AddComponent<UILabel> ()).GetComponent<UILabel> ();
		UILabel earned = Place<ExchangeScoreCoins> ("Earned", s => s.gameObject.AddComponent<UILabel> ()).GetComponent<UILabel> ();
		UILabel coins = Place<GetPlayerCoins> ("Coins", s => s.gameObject.AddComponent<UILabel> ()).GetComponent<UILabel> ();
		EngineLoop.Frame (0.05f);

		// A coin for every 5 points.
		Assert.Equal ("1800", score.text);
		// 1800 / 5 = 360 coins earned, added to the 500 from Launch for 860, which is also written
		// to the save.
		Assert.Equal ("360", earned.text);
		Assert.Equal ("860", coins.text);
		Assert.Equal (860, Saved ().MagnifiCENTS);

		// The next level's score starts from nothing.
		GameScore.Instance.Enemies.Add (1);
		Assert.Equal (0, GameScore.score);
	}

	[Fact]
	public void ScenerySetByLevel ()
	{
		// Levels 1 to 4, 5 to 8 and 9 to 12 each share a scenery; expected [i - 1] maps level i
		// onto the array.
		string[] expected = { "Oficinas", "Oficinas", "Oficinas", "Oficinas", "Laboratorios", "Laboratorios", "Laboratorios", "Laboratorios", "HQMilitar", "HQMilitar", "HQMilitar", "HQMilitar" };
		for (int i = 1; i <= 12; i++) {
			Application.loadedLevelName = "Level_DM_" + i;
			Place<EscenarioDetection> ("Escenario");
			// Asserted right after Place with no frame, so the static is set while the object is
			// activated.
			Assert.Equal (expected [i - 1], EscenarioDetection.escenario);
		}
	}
}
