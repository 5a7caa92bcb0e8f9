// Stand-in for smaller parts of the Unity engine (stubs/UnityEngine): Debug, GUILayout, QualitySettings, SystemInfo, Handheld, the attributes, PrimitiveType, Space.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Log goes to standard output, warnings too (marked), errors to standard error; the Draw calls draw nothing.</summary>
	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}

		public static void LogWarning (object message)
		{
			Console.WriteLine ("Warning: " + message);
		}

		public static void LogError (object message)
		{
			Console.Error.WriteLine ("Error: " + message);
		}

		public static void DrawLine (Vector3 start, Vector3 end, Color color)
		{
		}
	}

	/// <summary>Draws nothing. Button returns true once for the text the host put in clicked (which it then clears).</summary>
	public static class GUILayout
	{
		/// <summary>Stand-in only: the text of the button to click in the next OnGUI.</summary>
		public static string clicked;

		public static void Label (string text)
		{
		}

		public static bool Button (string text)
		{
			if (clicked != text)
				return false;
			clicked = null;
			return true;
		}

		public static void BeginHorizontal ()
		{
		}

		public static void EndHorizontal ()
		{
		}
	}

	/// <summary>Unity's six default levels; the level in use is the last one set (at first the highest).</summary>
	public static class QualitySettings
	{
		public static string[] names = { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
		static int level = 5;

		public static int GetQualityLevel ()
		{
			return level;
		}

		public static void SetQualityLevel (int index, bool applyExpensiveChanges = true)
		{
			level = index;
		}
	}

	/// <summary>This machine's values, settable by the host.</summary>
	public static class SystemInfo
	{
		public static int processorCount = Environment.ProcessorCount;
		/// <summary>Megabytes.</summary>
		public static int systemMemorySize = (int)(GC.GetGCMemoryInfo ().TotalAvailableMemoryBytes / (1024 * 1024));
	}

	public enum FullScreenMovieControlMode
	{
		CancelOnInput
	}

	/// <summary>No movie is shown: the ones asked for are recorded in playedMovies.</summary>
	public static class Handheld
	{
		/// <summary>Stand-in only: every movie given to PlayFullScreenMovie, in order.</summary>
		public static List<string> playedMovies = new List<string> ();

		public static void PlayFullScreenMovie (string path, Color bgColor, FullScreenMovieControlMode controlMode)
		{
			playedMovies.Add (path);
		}
	}

	public enum PrimitiveType
	{
		Sphere,
		Cube,
		Plane
	}

	public enum Space
	{
		Self
	}

	[AttributeUsage (AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	[AttributeUsage (AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute
	{
	}

	[AttributeUsage (AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute
	{
	}

	[AttributeUsage (AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string menuName)
		{
		}
	}

	/// <summary>AddComponent adds the named component first when it is missing.</summary>
	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal readonly Type component;

		public RequireComponent (Type requiredComponent)
		{
			component = requiredComponent;
		}
	}
}
