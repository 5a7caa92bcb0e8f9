// Stand-in for the Unity engine's rendering side (stubs/UnityEngine): Camera, Screen, Renderer, MeshRenderer, LineRenderer, Material, Shader, GL, Gizmos. Nothing is drawn; values are kept.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum HideFlags
	{
		HideAndDontSave
	}

	/// <summary>The screen size (pixels) and density (dots an inch), settable by the host.</summary>
	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
		public static float dpi = 96f;
	}

	/// <summary>Looks along its transform's forward. Perspective uses fieldOfView (vertical, degrees); orthographic uses orthographicSize (half the view height). Screen points are pixels from the bottom-left; z is the depth along forward.</summary>
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public bool orthographic;
		public float orthographicSize = 5f;
		public Rect rect = new Rect (0f, 0f, 1f, 1f);

		/// <summary>The first enabled camera on an active object tagged "MainCamera", else null.</summary>
		public static Camera main
		{
			get {
				foreach (GameObject go in GameObject.all)
					if (go.activeInHierarchy && go.tag == "MainCamera")
						foreach (Camera c in go.GetComponents<Camera> ())
							if (c.enabled)
								return c;
				return null;
			}
		}

		float Width { get { return rect.width * Screen.width; } }

		float Height { get { return rect.height * Screen.height; } }

		float HalfHeight (float depth)
		{
			return orthographic ? orthographicSize : depth * (float)System.Math.Tan (fieldOfView * 0.5f * Mathf.Deg2Rad);
		}

		public Vector3 WorldToScreenPoint (Vector3 position)
		{
			Vector3 d = position - transform.position;
			float x = Vector3.Dot (d, transform.right), y = Vector3.Dot (d, transform.up), z = Vector3.Dot (d, transform.forward);
			float half = HalfHeight (z), aspect = Width / Height;
			return new Vector3 (rect.x * Screen.width + (x / (half * aspect) + 1f) * 0.5f * Width,
				rect.y * Screen.height + (y / half + 1f) * 0.5f * Height, z);
		}

		/// <summary>The inverse of WorldToScreenPoint: from the camera's position (perspective) or from the point on its plane (orthographic).</summary>
		public Ray ScreenPointToRay (Vector3 position)
		{
			float nx = (position.x - rect.x * Screen.width) / Width * 2f - 1f;
			float ny = (position.y - rect.y * Screen.height) / Height * 2f - 1f;
			float half = HalfHeight (1f), aspect = Width / Height;
			Vector3 side = transform.right * (nx * half * aspect) + transform.up * (ny * half);
			if (orthographic)
				return new Ray (transform.position + side, transform.forward);
			return new Ray (transform.position, side + transform.forward);
		}
	}

	public class Shader : Object
	{
		public HideFlags hideFlags;

		public static Shader Find (string name)
		{
			return new Shader { name = name };
		}
	}

	/// <summary>Keeps its colour, floats and texture offsets/scales by property name.</summary>
	public class Material : Object
	{
		public HideFlags hideFlags;
		public Shader shader;
		public Color color = Color.white;
		Dictionary<string, float> floats = new Dictionary<string, float> ();
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2> ();
		Dictionary<string, Vector2> scales = new Dictionary<string, Vector2> ();

		public Material (Shader shader)
		{
			this.shader = shader;
			name = shader != null ? shader.name : "";
		}

		/// <summary>From shader source: the shader is named by the first quoted text.</summary>
		public Material (string contents)
		{
			string[] parts = contents.Split ('"');
			shader = new Shader { name = parts.Length > 1 ? parts [1] : "" };
			name = shader.name;
		}

		public Material (Material source)
		{
			name = source.name;
			shader = source.shader;
			color = source.color;
			floats = new Dictionary<string, float> (source.floats);
			offsets = new Dictionary<string, Vector2> (source.offsets);
			scales = new Dictionary<string, Vector2> (source.scales);
		}

		public Vector2 mainTextureOffset
		{
			get { return GetTextureOffset ("_MainTex"); }
		}

		public Vector2 mainTextureScale
		{
			get { return GetTextureScale ("_MainTex"); }
		}

		public float GetFloat (string propertyName)
		{
			float value;
			return floats.TryGetValue (propertyName, out value) ? value : 0f;
		}

		public void SetFloat (string propertyName, float value)
		{
			floats [propertyName] = value;
		}

		public Vector2 GetTextureOffset (string propertyName)
		{
			Vector2 value;
			return offsets.TryGetValue (propertyName, out value) ? value : Vector2.zero;
		}

		public void SetTextureOffset (string propertyName, Vector2 offset)
		{
			offsets [propertyName] = offset;
		}

		public Vector2 GetTextureScale (string propertyName)
		{
			Vector2 value;
			return scales.TryGetValue (propertyName, out value) ? value : Vector2.one;
		}

		public void SetTextureScale (string propertyName, Vector2 scale)
		{
			scales [propertyName] = scale;
		}

		public bool SetPass (int pass)
		{
			return true;
		}
	}

	/// <summary>material gives this renderer its own copy of sharedMaterial on first use (a new Material when there is none); assigning material sets it as is.</summary>
	public class Renderer : Component
	{
		bool ownMaterial;

		public Material sharedMaterial { get; set; }

		public Material material
		{
			get {
				if (!ownMaterial) {
					sharedMaterial = sharedMaterial != null ? new Material (sharedMaterial) : new Material ((Shader)null);
					ownMaterial = true;
				}
				return sharedMaterial;
			}
			set {
				sharedMaterial = value;
				ownMaterial = true;
			}
		}

		internal override void ResetClone ()
		{
			ownMaterial = false;
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	/// <summary>Draws nothing, and keeps nothing of what it is given: nothing reads it back.</summary>
	public class LineRenderer : Renderer
	{
		public void SetVertexCount (int count)
		{
		}

		public void SetPosition (int index, Vector3 position)
		{
		}

		public void SetWidth (float start, float end)
		{
		}

		public void SetColors (Color start, Color end)
		{
		}
	}

	/// <summary>Immediate-mode drawing, recorded: every vertex given between Begin and End, with the colour current at the time.</summary>
	public static class GL
	{
		public const int LINES = 1;

		public static List<Vector3> vertices = new List<Vector3> ();
		public static List<Color> colors = new List<Color> ();
		static Color current = UnityEngine.Color.white;

		public static void Begin (int drawMode)
		{
		}

		public static void End ()
		{
		}

		public static void Color (Color c)
		{
			current = c;
		}

		public static void Vertex3 (float x, float y, float z)
		{
			vertices.Add (new Vector3 (x, y, z));
			colors.Add (current);
		}
	}

	/// <summary>Editor-only drawing: does nothing.</summary>
	public static class Gizmos
	{
		public static Color color;

		public static void DrawLine (Vector3 from, Vector3 to)
		{
		}

		public static void DrawRay (Vector3 from, Vector3 direction)
		{
		}

		public static void DrawWireSphere (Vector3 center, float radius)
		{
		}
	}
}
