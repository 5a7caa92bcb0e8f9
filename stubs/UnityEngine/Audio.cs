// Stand-in for the Unity engine's audio (stubs/UnityEngine): AudioClip and AudioSource. No sound; an AudioSource remembers what it played.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		/// <summary>Stand-in only: a clip with a name. Nothing reads a clip's length, so it is not kept.</summary>
		public AudioClip (string name, float length)
		{
			this.name = name;
		}
	}

	/// <summary>played lists every clip given to Play (with a clip set) or PlayOneShot, in order.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public List<AudioClip> played = new List<AudioClip> ();

		public void Play ()
		{
			if (clip == null)
				return;
			played.Add (clip);
		}

		public void PlayOneShot (AudioClip clip, float volumeScale = 1f)
		{
			played.Add (clip);
		}

		internal override void ResetClone ()
		{
			played = new List<AudioClip> ();
		}
	}
}
