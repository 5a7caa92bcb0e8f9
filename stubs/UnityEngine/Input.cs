// Stand-in for the Unity engine's Input and KeyCode (stubs/UnityEngine): keys, mouse buttons and mouse position are set by the host.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>The host holds keys and buttons with SetKey/SetMouseButton and moves mousePosition; a press counts as "Down" until the end of the frame that follows it.</summary>
	public static class Input
	{
		static HashSet<KeyCode> held = new HashSet<KeyCode> ();
		static HashSet<KeyCode> down = new HashSet<KeyCode> ();
		static bool[] buttons = new bool[3];
		static bool[] buttonsDown = new bool[3];

		/// <summary>Pixels from the bottom-left of the screen; settable by the host.</summary>
		public static Vector3 mousePosition;

		public static bool GetKey (KeyCode key)
		{
			return held.Contains (key);
		}

		public static bool GetKeyDown (KeyCode key)
		{
			return down.Contains (key);
		}

		public static bool GetMouseButtonDown (int button)
		{
			return buttonsDown [button];
		}

		/// <summary>Stand-in only: presses or releases a key.</summary>
		public static void SetKey (KeyCode key, bool pressed)
		{
			if (pressed && held.Add (key))
				down.Add (key);
			else if (!pressed)
				held.Remove (key);
		}

		/// <summary>Stand-in only: presses or releases a mouse button (0 left, 1 right, 2 middle).</summary>
		public static void SetMouseButton (int button, bool pressed)
		{
			if (pressed && !buttons [button])
				buttonsDown [button] = true;
			buttons [button] = pressed;
		}

		/// <summary>Called by the frame loop's Reset: nothing held.</summary>
		internal static void Clear ()
		{
			held.Clear ();
			buttons = new bool[3];
			EndFrame ();
		}

		/// <summary>Called by the frame loop after each frame.</summary>
		internal static void EndFrame ()
		{
			down.Clear ();
			buttonsDown = new bool[3];
		}
	}

	public enum KeyCode
	{
		Tab,
		Escape,
		S,
		W,
		UpArrow,
		DownArrow
	}
}
