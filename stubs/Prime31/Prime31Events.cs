// Part of the Prime31 stand-in (stubs/Prime31): raises a plug-in event on its listeners, skipping listeners whose object was destroyed (a closed scene's).
using System;

namespace Prime31
{
	static class Prime31Events
	{
		static bool Alive (Delegate listener)
		{
			UnityEngine.Object owner = listener.Target as UnityEngine.Object;
			return ReferenceEquals (owner, null) || owner;
		}

		public static void Raise (Action e)
		{
			if (e == null)
				return;
			foreach (Action listener in e.GetInvocationList ())
				if (Alive (listener))
					listener ();
		}

		public static void Raise<T> (Action<T> e, T value)
		{
			if (e == null)
				return;
			foreach (Action<T> listener in e.GetInvocationList ())
				if (Alive (listener))
					listener (value);
		}
	}
}
