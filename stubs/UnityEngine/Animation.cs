// Stand-in for the Unity engine's Animator (stubs/UnityEngine): bool and float parameters kept and readable (integers are only set, never read back); the current state (tag, normalizedTime) is set by the host.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct AnimatorStateInfo
	{
		readonly string tag;

		public AnimatorStateInfo (string tag, float normalizedTime)
		{
			this.tag = tag;
			this.normalizedTime = normalizedTime;
		}

		public float normalizedTime { get; }

		public bool IsTag (string tag)
		{
			return this.tag == tag;
		}
	}

	/// <summary>No state machine runs: the host says which state is current through stateTag and stateNormalizedTime (every layer).</summary>
	public class Animator : Behaviour
	{
		/// <summary>Stand-in only: the current state's tag, set by the host.</summary>
		public string stateTag = "";
		/// <summary>Stand-in only: the current state's normalized time, set by the host.</summary>
		public float stateNormalizedTime;

		Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		Dictionary<string, float> floats = new Dictionary<string, float> ();

		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layerIndex)
		{
			return new AnimatorStateInfo (stateTag, stateNormalizedTime);
		}

		public void SetBool (string name, bool value)
		{
			bools [name] = value;
		}

		public bool GetBool (string name)
		{
			bool value;
			return bools.TryGetValue (name, out value) && value;
		}

		public void SetFloat (string name, float value)
		{
			floats [name] = value;
		}

		public float GetFloat (string name)
		{
			float value;
			return floats.TryGetValue (name, out value) ? value : 0f;
		}

		public void SetInteger (string name, int value)
		{
		}

		internal override void ResetClone ()
		{
			bools = new Dictionary<string, bool> (bools);
			floats = new Dictionary<string, float> (floats);
		}
	}
}
