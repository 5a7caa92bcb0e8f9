using UnityEngine;

/// <summary>
/// Game-wide sounds not tied to a character: Play2D plays a clip on one shared AudioSource, made
/// with its object on first use.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class GameAudioManager : MonoBehaviour
{
	static GameAudioManager instance;

	void Awake()
	{
		instance = this;
	}

	public static void Play2D(AudioClip clip)
	{
		if (!instance)
			new GameObject("GameAudioManager").AddComponent<GameAudioManager>();
		instance.audio.PlayOneShot(clip);
	}
}
