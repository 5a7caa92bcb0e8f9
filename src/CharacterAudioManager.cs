using UnityEngine;

/// <summary>
/// A character's sounds, played on the AudioSource of its object. Play2D plays a random clip of
/// the named group (a group's poolName is its name); an unknown name plays nothing. Play makes an
/// event clip from AudioLibrary's table the source's own and plays it, looping or not.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class CharacterAudioManager : MonoBehaviour
{
	public AudioClips[] audioClips = new AudioClips[0];

	public void Play(EventAudioClip clip, bool loop)
	{
		audio.clip = AudioLibrary.EventAudio[clip];
		audio.loop = loop;
		audio.Play();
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
