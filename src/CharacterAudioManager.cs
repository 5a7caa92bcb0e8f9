using UnityEngine;

/// <summary>
/// A character's sounds, played on the AudioSource of its object. Play2D plays a random clip of
/// the named group (a group's poolName is its name); an unknown name plays nothing. Play plays
/// an event clip from AudioLibrary's table.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class CharacterAudioManager : MonoBehaviour
{
	public AudioClips[] audioClips = new AudioClips[0];

	/// <summary>
	/// oneShot false makes the clip the source's own and plays it, cutting what it played before;
	/// true plays it over.
	/// </summary>
	public void Play(EventAudioClip clip, bool oneShot)
	{
		if (oneShot)
		{
			audio.PlayOneShot(AudioLibrary.EventAudio[clip]);
		}
		else
		{
			audio.clip = AudioLibrary.EventAudio[clip];
			audio.Play();
		}
	}

	public void Play2D(string clipName)
	{
		foreach (AudioClips group in audioClips)
		{
			if (group.poolName == clipName && group.clips.Length > 0)
			{
				audio.PlayOneShot(group.clips[Random.Range(0, group.clips.Length)]);
				return;
			}
		}
	}
}
