// Stand-in for the Unity engine's Application, AsyncOperation, PlayerPrefs and Resources (stubs/UnityEngine): scene loads are recorded, prefs live in one XML file, resources come from a Resources/ folder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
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
		public float progress { get { return 1f; } }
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

	/// <summary>Loads from the Resources folder beside the running program (AppContext.BaseDirectory/Resources): the file at that path with any extension. Audio files (.wav, .ogg, .mp3, .aif) give an AudioClip named after the file (length read from a WAV header, else 0), .mat a Material; anything else, or nothing there, null. A path loads to the same object each time.</summary>
	public static class Resources
	{
		static Dictionary<string, Object> loaded = new Dictionary<string, Object> ();

		public static Object Load (string path)
		{
			Object asset;
			if (loaded.TryGetValue (path, out asset))
				return asset;
			string full = Path.Combine (AppContext.BaseDirectory, "Resources", path);
			string dir = Path.GetDirectoryName (full), name = Path.GetFileName (full);
			if (!Directory.Exists (dir))
				return null;
			string file = Directory.GetFiles (dir, name + ".*").FirstOrDefault (f => Path.GetFileNameWithoutExtension (f) == name);
			if (file == null)
				return null;
			switch (Path.GetExtension (file).ToLowerInvariant ()) {
			case ".wav":
				asset = new AudioClip (name, WavLength (file));
				break;
			case ".ogg":
			case ".mp3":
			case ".aif":
				asset = new AudioClip (name, 0f);
				break;
			case ".mat":
				asset = new Material ((Shader)null) { name = name };
				break;
			default:
				return null;
			}
			loaded [path] = asset;
			return asset;
		}

		public static T Load<T> (string path) where T : Object
		{
			return Load (path) as T;
		}

		public static Object Load (string path, Type systemTypeInstance)
		{
			Object asset = Load (path);
			return systemTypeInstance.IsInstanceOfType (asset) ? asset : null;
		}

		/// <summary>Seconds of sound in a RIFF WAVE file: the data chunk's size over the byte rate; 0 when the file is not one.</summary>
		static float WavLength (string file)
		{
			byte[] b = File.ReadAllBytes (file);
			if (b.Length < 12 || Encoding.ASCII.GetString (b, 0, 4) != "RIFF")
				return 0f;
			int byteRate = 0;
			for (int pos = 12; pos + 8 <= b.Length;) {
				string id = Encoding.ASCII.GetString (b, pos, 4);
				int size = BitConverter.ToInt32 (b, pos + 4);
				if (id == "fmt " && pos + 20 <= b.Length)
					byteRate = BitConverter.ToInt32 (b, pos + 16);
				else if (id == "data")
					return byteRate > 0 ? (float)size / byteRate : 0f;
				pos += 8 + size + (size & 1);
			}
			return 0f;
		}
	}
}
