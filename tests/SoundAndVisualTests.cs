/*
 * Tests the audio tables and audio managers, then several small visual scripts driven through the
 * test engine loop. Place creates a named object that carries the given component.
 * EngineLoop.Frame advances time and runs the scripts. Stubs record what happened for the asserts:
 * played clips on each AudioSource, GL vertices and colours, URLs passed to Application.OpenURL,
 * and the GUILayout button that reports a click. The visual test runs two frames, 0.25 s and then
 * 1 s, and checks which scripts keep following their inputs and which act only once.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Sound, and the small visual scripts.</summary>
public class SoundAndVisualTests : GameTest
{
	/// <summary>AudioLibrary's tables outlive scenes (its Awake runs once a process): each test loads them afresh.</summary>
	static void LoadLibrary ()
	{
		AudioLibrary.EnemyAudio.Clear ();
		AudioLibrary.PlayerAudio.Clear ();
		AudioLibrary.EventAudio.Clear ();
		AudioLibrary.GUIEventAudio.Clear ();
		AudioLibrary.BackgroundAudio.Clear ();
		Place<AudioLibrary> ("AudioLibrary");
	}

	/// <summary>
	/// Wraps one clip in a named pool, the shape PlayerAudioManager.audioClips takes.
	/// </summary>
	static AudioClips Group (string name, AudioClip clip)
	{
		return new AudioClips { poolName = name, clips = new[] { clip } };
	}

	[Fact]
	public void LibraryClipsArePlayedByTheAudioManagers ()
	{
		LoadLibrary ();
		var clips = AudioLibrary.EnemyAudio.Values.Concat (AudioLibrary.PlayerAudio.Values).Concat (AudioLibrary.EventAudio.Values)
			.Concat (AudioLibrary.GUIEventAudio.Values).Concat (AudioLibrary.BackgroundAudio.Values).ToList ();
		// The five tables together hold 78 entries, and every entry has a clip loaded.
		Assert.Equal (78, clips.Count);
		Assert.All (clips, c => Assert.NotNull (c));
		Assert.Equal ("Audio_Drone_gets_Throwing Knife", AudioLibrary.EnemyAudio [EnemyAudioClip.Drone_Get_Throwing_Knife].name);
		Assert.Equal ("Nivel 5", AudioLibrary.BackgroundAudio [BackgroundClip.Level_05].name);

		// Demolicion asks the bomb's C4AudioController to Detonate.
		C4AudioController c4 = Place<C4AudioController> ("Bomb");
		EngineLoop.Frame (0.05f);
		// Sent one 0.05 s frame after the bomb is placed, so the controller has already run its
		// startup.
		c4.SendMessage ("Detonate");
		Assert.Equal ("Audio_C4_planted", c4.audio.clip.name);
		Assert.Equal (new[] { c4.audio.clip }, c4.audio.played);
		// Detonate sets the planted clip, plays it exactly once and leaves looping off.
		Assert.False (c4.audio.loop);

		// The agent's sounds are reached without a reference; a name it has no group for plays nothing.
		AudioClip kit = AudioLibrary.EventAudio [EventAudioClip.Health_Kit_Use];
		PlayerAudioManager agent = Place<PlayerAudioManager> ("Agent", m => m.audioClips = new[] { Group ("HealthKit", kit) });
		// Play2D is static and finds the placed manager itself; the unknown name plays nothing, so
		// only the kit clip is recorded.
		PlayerAudioManager.Play2D ("HealthKit");
		PlayerAudioManager.Play2D ("Unknown");
		Assert.Equal (new[] { kit }, agent.audio.played);
	}

	static void Near (Vector3 expected, Vector3 actual)
	{
		// Tolerance of 0.001, because rotations and normalised vectors carry float error.
		Assert.True (Vector3.Distance (expected, actual) < 0.001f, expected + " != " + actual);
	}

	[Fact]
	public void SmallVisualScriptsTurnOffsetDrawPushAndFreeze ()
	{
		// AimTarget faces its agent's target at height 1.
		GameObject player = new GameObject ("Agent");
		player.SetActive (false);
		Transform target = new GameObject ("Thug").transform;
		target.position = new Vector3 (3f, 7f, 4f);
		player.AddComponent<AgentABehaviour> ().Target = target;
		AimTarget aim = Place<AimTarget> ("Aim", a => { a.player = player.transform; a.iPLayer = true; a.transform.position = Vector3.up; });

		// RotateFeet copies the turn once.
		Transform body = new GameObject ("Body").transform;
		body.rotation = Quaternion.Euler (0f, 90f, 0f);
		RotateFeet feet = Place<RotateFeet> ("Feet", f => f.rotateTo = body);

		// A 4x4 sheet, 4 cells at 10 fps.
		AnimatedTextureExtendedUV sheet = Place<AnimatedTextureExtendedUV> ("Sheet", s => s.gameObject.AddComponent<MeshRenderer> ());

		// Explosion pushes the parts within its radius.
		Rigidbody near = new GameObject ("Near").AddComponent<Rigidbody> (), far = new GameObject ("Far").AddComponent<Rigidbody> ();
		near.transform.position = new Vector3 (0f, 2f, 0f);
		far.transform.position = new Vector3 (10f, 1f, 0f);
		Place<Explosion> ("Blast", e => { near.transform.parent = e.transform; far.transform.parent = e.transform; });

		// UIViewport: on the default 1280x720 screen, the corners fall at (128,576) and (768,144).
		Camera main = new GameObject ("Main").AddComponent<Camera> ();
		main.tag = "MainCamera";
		main.orthographic = true;
		main.orthographicSize = 360f;
		Transform topLeft = new GameObject ("TL").transform, bottomRight = new GameObject ("BR").transform;
		topLeft.position = new Vector3 (-512f, 216f, 10f);
		bottomRight.position = new Vector3 (128f, -216f, 10f);
		UIViewport view = Place<UIViewport> ("View", v => { v.topLeft = topLeft; v.bottomRight = bottomRight; v.fullSize = 10f; });

		GL.vertices.Clear ();
		main.gameObject.AddComponent<GLManager> ();
		Place<SampleInfo> ("Info");
		Application.openedURLs.Clear ();
		GUILayout.clicked = "http://itween.pixelplacement.com";

		EngineLoop.Frame (0.25f);

		// The target (3,7,4) at height 1 is (3,1,4); from the aim at (0,1,0) that gives (3,0,4),
		// which normalises to (0.6,0,0.8).
		Near (new Vector3 (0.6f, 0f, 0.8f), aim.transform.forward);
		Assert.Equal (body.rotation, feet.transform.rotation);
		// 0.25 s at 10 fps is 2.5, giving index 2; the cells are 0.25 wide, so x = 2 × 0.25 = 0.5
		// and the top row sits at y = 0.75.
		Assert.Equal (new Vector2 (0.5f, 0.75f), sheet.renderer.material.mainTextureOffset);
		Assert.Equal (new Vector2 (0.25f, 0.25f), sheet.renderer.material.mainTextureScale);
		// The part inside the radius gains an upward velocity of 0.6 × 10 × 0.02 = 0.12, while the
		// part 10 units away is left untouched.
		Near (new Vector3 (0f, 0.6f * 10f * 0.02f, 0f), near.velocity);
		Assert.Equal (Vector3.zero, far.velocity);
		Rect r = view.camera.rect;
		// The orthographic camera maps world x −512 to 640 − 512 = 128 and y 216 to 360 + 216 =
		// 576; so x = 128/1280 = 0.1 and y = 144/720 = 0.2.
		Near (new Vector3 (0.1f, 0.2f, 0f), new Vector3 (r.x, r.y));
		// The width is (768 − 128)/1280 = 0.5 and the height is (576 − 144)/720 = 0.6; the size is
		// fullSize 10 × 0.6 = 6.
		Near (new Vector3 (0.5f, 0.6f, 6f), new Vector3 (r.width, r.height, view.camera.orthographicSize));
		Assert.Equal (new[] { 0f, 1f, 0f, 1f, 0f, 0f, 10f, 10f }, GL.vertices.Select (v => v.x));
		Assert.Equal (new[] { 0.5f, 0f }, new[] { GL.colors [0].a, GL.colors [4].r });
		Assert.Equal (new[] { "http://itween.pixelplacement.com" }, Application.openedURLs);

		target.position = new Vector3 (-5f, 0f, 0f);
		body.rotation = Quaternion.identity;
		near.transform.position = new Vector3 (0f, 0.05f, 0f);
		EngineLoop.Frame (1f);

		// The new target (−5,1,0) seen from (0,1,0) gives a direction of (−1,0,0), so the aim
		// keeps following the target.
		Near (new Vector3 (-1f, 0f, 0f), aim.transform.forward);
		// The feet keep the earlier 90° turn after the body is reset, because RotateFeet copied it
		// only once.
		Assert.Equal (Quaternion.Euler (0f, 90f, 0f), feet.transform.rotation);
		// At 1.25 s the index is 12, which wraps to cell 0.
		Assert.Equal (new Vector2 (0f, 0.75f), sheet.renderer.material.mainTextureOffset);
		// After this frame the part inside the blast radius is kinematic (frozen), while the far
		// part is not.
		Assert.True (near.isKinematic);
		Assert.False (far.isKinematic);
		// The link was opened once over both frames, not once per frame.
		Assert.Single (Application.openedURLs);
	}
}
