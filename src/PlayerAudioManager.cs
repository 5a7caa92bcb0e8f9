using UnityEngine;

/// <summary>
/// The agent's named sounds (consumables, kick), reachable without a reference: Play2D plays a
/// random clip of the group whose poolName is the name, on the AudioSource of the level's
/// PlayerAudioManager. An unknown name, or no PlayerAudioManager in the level, plays nothing.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class PlayerAudioManager : MonoBehaviour
{
	public AudioClips[] audioClips = new AudioClips[0];

	static PlayerAudioManager instance;

	void Awake()
	{
		instance = this;
	}

	public static void Play2D(string clipName)
	{
		if (!instance)
			return;

		foreach (AudioClips group in instance.audioClips)
		{
			if (group.poolName == clipName && group.clips.Length > 0)
			{
				instance.audio.PlayOneShot(group.clips[Random.Range(0, group.clips.Length)]);
				return;
			}
		}
	}
}
