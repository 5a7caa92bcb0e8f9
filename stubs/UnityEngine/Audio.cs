// Stand-in for the Unity engine's audio (stubs/UnityEngine): AudioClip and AudioSource. No sound; an AudioSource remembers what it played.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		/// <summary>Seconds.</summary>
		public float length { get; private set; }

		/// <summary>Stand-in only: a clip with a name and a length (seconds).</summary>
		public AudioClip (string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	/// <summary>isPlaying lasts from Play until Stop, or until the clip's length has passed when not looping. played lists every clip given to Play or PlayOneShot, in order.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;
		public List<AudioClip> played = new List<AudioClip> ();
		bool playing;
		float startTime;

		public bool isPlaying
		{
			get { return playing && clip != null && (loop || Time.time - startTime < clip.length); }
		}

		public void Play ()
		{
			if (clip == null)
				return;
			playing = true;
			startTime = Time.time;
			played.Add (clip);
		}

		public void Stop ()
		{
			playing = false;
		}

		public void PlayOneShot (AudioClip clip, float volumeScale = 1f)
		{
			played.Add (clip);
		}

		internal override void ResetClone ()
		{
			played = new List<AudioClip> ();
			playing = false;
		}
	}
}
