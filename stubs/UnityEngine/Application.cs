// Stand-in for the Unity engine's Application, AsyncOperation, PlayerPrefs and Resources (stubs/UnityEngine): scene loads are recorded, prefs live in one XML file, resources come from a Resources/ folder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using System.Xml.Linq;

namespace UnityEngine
{
	/// <summary>Scenes are not built: loading one only records its name as loadedLevelName (which the host may also set). As in Unity, a load asked for during a frame takes effect when that frame ends: the frame's scripts still see the old name.</summary>
	public static class Application
	{
		static string current = "", pending;
		static int pendingFrame;

		public static string loadedLevelName
		{
			get {
				if (pending != null && (!EngineLoop.inFrame || Time.frameCount > pendingFrame)) {
					current = pending;
					pending = null;
				}
				return current;
			}
			set {
				current = value;
				pending = null;
			}
		}
		public static bool isPlaying = true;
		/// <summary>Stand-in only: every URL given to OpenURL, in order.</summary>
		public static List<string> openedURLs = new List<string> ();

		public static void LoadLevel (string name)
		{
			if (EngineLoop.inFrame) {
				pending = name;
				pendingFrame = Time.frameCount;
			} else
				loadedLevelName = name;
		}

		public static AsyncOperation LoadLevelAsync (string levelName)
		{
			LoadLevel (levelName);
			return new AsyncOperation ();
		}

		public static void OpenURL (string url)
		{
			openedURLs.Add (url);
		}
	}

	/// <summary>Already done when returned.</summary>
	public class AsyncOperation : YieldInstruction
	{
	}

	/// <summary>Keys kept in one XML file, read on first use and written on every change. Its place: PlayerPrefs.path if the host set it, else the environment variable GAME_PREFS_PATH, else LocalApplicationData/Game/playerprefs.xml.</summary>
	public static class PlayerPrefs
	{
		static string pathSetting;
		static Dictionary<string, object> prefs;

		/// <summary>Setting it (even to the same place) makes the next call read the file again.</summary>
		public static string path
		{
			get {
				if (!string.IsNullOrEmpty (pathSetting))
					return pathSetting;
				string env = Environment.GetEnvironmentVariable ("GAME_PREFS_PATH");
				if (!string.IsNullOrEmpty (env))
					return env;
				return Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.LocalApplicationData), "Game", "playerprefs.xml");
			}
			set {
				pathSetting = value;
				prefs = null;
			}
		}

		static Dictionary<string, object> Prefs
		{
			get {
				if (prefs == null) {
					prefs = new Dictionary<string, object> ();
					if (File.Exists (path))
						foreach (XElement e in XDocument.Load (path, LoadOptions.PreserveWhitespace).Root.Elements ()) {
							string key = (string)e.Attribute ("key");
							if (e.Name == "int")
								prefs [key] = int.Parse (e.Value, CultureInfo.InvariantCulture);
							else if (e.Name == "float")
								prefs [key] = float.Parse (e.Value, CultureInfo.InvariantCulture);
							else
								prefs [key] = e.Value;
						}
				}
				return prefs;
			}
		}

		static T Get<T> (string key, T defaultValue)
		{
			object value;
			return Prefs.TryGetValue (key, out value) && value is T ? (T)value : defaultValue;
		}

		static void Set (string key, object value)
		{
			Prefs [key] = value;
			Save ();
		}

		public static string GetString (string key, string defaultValue = "")
		{
			return Get (key, defaultValue);
		}

		public static void SetString (string key, string value)
		{
			Set (key, value);
		}

		public static float GetFloat (string key, float defaultValue = 0f)
		{
			return Get (key, defaultValue);
		}

		public static void SetFloat (string key, float value)
		{
			Set (key, value);
		}

		public static bool HasKey (string key)
		{
			return Prefs.ContainsKey (key);
		}

		public static void DeleteAll ()
		{
			Prefs.Clear ();
			Save ();
		}

		public static void Save ()
		{
			var root = new XElement ("playerprefs");
			foreach (var pair in Prefs) {
				string type = pair.Value is int ? "int" : pair.Value is float ? "float" : "string";
				string text = pair.Value is float ? ((float)pair.Value).ToString ("R", CultureInfo.InvariantCulture) : Convert.ToString (pair.Value, CultureInfo.InvariantCulture);
				root.Add (new XElement (type, new XAttribute ("key", pair.Key), text));
			}
			Directory.CreateDirectory (Path.GetDirectoryName (Path.GetFullPath (path)));
			using (XmlWriter writer = XmlWriter.Create (path, new XmlWriterSettings { Indent = true, NewLineHandling = NewLineHandling.Entitize }))
				root.Save (writer);
		}
	}

	/// <summary>Loads from the Resources folder beside the running program (AppContext.BaseDirectory/Resources): a .wav file at that path gives an AudioClip named after the file; nothing there, null. A path loads to the same object each time.</summary>
	public static class Resources
	{
		static Dictionary<string, Object> loaded = new Dictionary<string, Object> ();

		public static Object Load (string path)
		{
			Object asset;
			if (loaded.TryGetValue (path, out asset))
				return asset;
			string full = Path.Combine (AppContext.BaseDirectory, "Resources", path);
			if (!File.Exists (full + ".wav"))
				return null;
			asset = new AudioClip (Path.GetFileName (full), 0f);
			loaded [path] = asset;
			return asset;
		}
	}
}
