// Stand-in for the Unity engine's object model (stubs/UnityEngine): objects, components, transforms,
// the frame loop, messages, coroutines and invokes. Not Unity: just enough for the game's scripts to run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Imitates Unity's object model so the game's scripts can run without the engine: objects and
	/// their components, the transform hierarchy, messages sent by method name, coroutines and
	/// invokes. Script methods are found by reflection. Awake, OnEnable and OnDisable run from
	/// EngineLoop.Wake whenever a script is added or an object is cloned, reparented or switched on
	/// or off. The host drives time by calling EngineLoop.Frame, which advances the shared Time
	/// fields and runs each phase over the active, enabled scripts. Destroys asked for inside a
	/// frame are queued and carried out after it, and EngineLoop.Reset empties the scene, its
	/// queues and the clock between runs.
	/// </summary>
	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver
	}

	public class Object
	{
		static int nextId = 1;
		readonly int id = nextId++;
		string objectName = "";
		internal bool destroyed;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		public static implicit operator bool (Object o)
		{
			return !ReferenceEquals (o, null) && !o.destroyed;
		}

		public static bool operator == (Object a, Object b)
		{
			bool aNull = !a, bNull = !b;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals (object o)
		{
			return o is Object ? this == (Object)o : o == null && !this;
		}

		public override int GetHashCode ()
		{
			return id;
		}

		/// <summary>Inside a frame the object goes at the frame's end, as in Unity; outside one at once.</summary>
		public static void Destroy (Object obj)
		{
			Destroy (obj, 0f);
		}

		public static void Destroy (Object obj, float t)
		{
			if (!obj)
				return;
			if (t > 0f)
				EngineLoop.Schedule (Time.time + t, () => DestroyNow (obj));
			else if (EngineLoop.inFrame)
				EngineLoop.pendingDestroy.Add (obj);
			else
				DestroyNow (obj);
		}

		/// <summary>
		/// Destroying a Transform here destroys its whole GameObject; Unity refuses to destroy a
		/// Transform component and logs an error instead.
		/// </summary>
		internal static void DestroyNow (Object obj)
		{
			if (!obj)
				return;
			GameObject go = obj as GameObject;
			if (go != null) {
				foreach (Transform child in go.transform.children.ToArray ())
					DestroyNow (child.gameObject);
				foreach (Component c in go.components.ToArray ())
					c.Remove ();
				if (go.transform.parent != null)
					go.transform.parent.children.Remove (go.transform);
				GameObject.all.Remove (go);
				go.destroyed = true;
			} else if (obj is Transform)
				DestroyNow (((Transform)obj).gameObject);
			else if (obj is Component)
				((Component)obj).Remove ();
			else
				obj.destroyed = true;
		}

		/// <summary>Copies the whole hierarchy; fields that pointed into the original now point into the copy.</summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			Component comp = original as Component;
			GameObject source = comp != null ? comp.gameObject : (GameObject)original;
			var map = new Dictionary<Object, Object> ();
			GameObject copy = CloneTree (source, null, map);
			foreach (var pair in map)
				Remap (pair.Value, map);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			EngineLoop.Wake (copy);
			return comp != null ? map [comp] : copy;
		}

		static GameObject CloneTree (GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject (source.name);
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.activeSelfValue = source.activeSelf;
			map [source] = copy;
			foreach (Component c in source.components) {
				if (c is Transform) {
					Transform t = copy.transform;
					t.localPosition = c.transform.localPosition;
					t.localRotation = c.transform.localRotation;
					t.localScale = c.transform.localScale;
					map [c] = t;
					continue;
				}
				// MemberwiseClone copies every field, private and unserialized ones too, whereas
				// Unity's Instantiate copies only serialized data and leaves other fields at their
				// defaults.
				Component clone = (Component)c.MemberwiseClone ();
				clone.gameObject = copy;
				clone.ResetClone ();
				copy.components.Add (clone);
				map [c] = clone;
			}
			if (parent != null)
				copy.transform.SetParent (parent, false);
			foreach (Transform child in source.transform.children)
				CloneTree (child.gameObject, copy.transform, map);
			return copy;
		}

		static void Remap (Object copy, Dictionary<Object, Object> map)
		{
			// Only MonoBehaviour fields that directly hold an Object are redirected into the copy.
			// References inside arrays or lists, and fields of other component types, still point
			// at the original, whereas Unity also remaps serialized references held in arrays and
			// lists.
			if (!(copy is MonoBehaviour))
				return;
			for (Type type = copy.GetType (); type != typeof(MonoBehaviour); type = type.BaseType)
				foreach (FieldInfo f in type.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					Object value = f.GetValue (copy) as Object;
					Object mapped;
					if (!ReferenceEquals (value, null) && map.TryGetValue (value, out mapped))
						f.SetValue (copy, mapped);
				}
		}

		public static T FindObjectOfType<T> () where T : Object
		{
			return FindObjectsOfType<T> ().FirstOrDefault ();
		}

		public static T[] FindObjectsOfType<T> () where T : Object
		{
			return GameObject.all.Where (g => g.activeInHierarchy).SelectMany (g => g.components).OfType<T> ().ToArray ();
		}
	}

	public sealed class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		internal bool activeSelfValue = true;
		readonly Transform myTransform;

		public string tag = "Untagged";
		public int layer;

		public GameObject (string name)
		{
			this.name = name;
			myTransform = new Transform ();
			myTransform.gameObject = this;
			components.Add (myTransform);
			all.Add (this);
		}

		public Transform transform { get { return myTransform; } }

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return activeSelfValue; } }

		public bool activeInHierarchy
		{
			get { return !destroyed && activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			activeSelfValue = value;
			EngineLoop.Wake (this);
		}

		public Renderer renderer { get { return GetComponent<Renderer> (); } }

		public Collider collider { get { return GetComponent<Collider> (); } }

		public Camera camera { get { return GetComponent<Camera> (); } }

		public AudioSource audio { get { return GetComponent<AudioSource> (); } }

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent (typeof(T));
		}

		public Component AddComponent (Type type)
		{
			foreach (RequireComponent req in type.GetCustomAttributes (typeof(RequireComponent), true))
				if (GetComponent (req.component) == null)
					AddComponent (req.component);
			Component c = (Component)Activator.CreateInstance (type, true);
			c.gameObject = this;
			components.Add (c);
			if (c is MonoBehaviour)
				EngineLoop.Wake (this);
			return c;
		}

		public T GetComponent<T> ()
		{
			return components.Where (c => !c.destroyed).OfType<T> ().FirstOrDefault ();
		}

		public Component GetComponent (Type type)
		{
			return components.FirstOrDefault (c => !c.destroyed && type.IsInstanceOfType (c));
		}

		public T[] GetComponents<T> ()
		{
			return components.Where (c => !c.destroyed).OfType<T> ().ToArray ();
		}

		public T GetComponentInChildren<T> ()
		{
			return GetComponentsInChildren<T> ().FirstOrDefault ();
		}

		/// <summary>Depth first, this object first.</summary>
		public T[] GetComponentsInChildren<T> (bool includeInactive = false)
		{
			var found = new List<T> ();
			Collect (this, includeInactive, found);
			return found.ToArray ();
		}

		static void Collect<T> (GameObject go, bool includeInactive, List<T> found)
		{
			if (!includeInactive && !go.activeInHierarchy)
				return;
			found.AddRange (go.GetComponents<T> ());
			foreach (Transform child in go.transform.children)
				Collect (child.gameObject, includeInactive, found);
		}

		public void SendMessage (string methodName)
		{
			Messages.Send (new[] { this }, methodName, Messages.NoValue, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage (string methodName, SendMessageOptions options)
		{
			Messages.Send (new[] { this }, methodName, Messages.NoValue, options);
		}

		public void SendMessage (string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			Messages.Send (new[] { this }, methodName, value, options);
		}

		public void BroadcastMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			Messages.Send (GetComponentsInChildren<Transform> ().Select (t => t.gameObject), methodName, value ?? Messages.NoValue, options);
		}

		public void SendMessageUpwards (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			var chain = new List<GameObject> ();
			for (Transform t = transform; t != null; t = t.parent)
				chain.Add (t.gameObject);
			Messages.Send (chain, methodName, value ?? Messages.NoValue, options);
		}

		public static GameObject Find (string name)
		{
			string[] path = name.Trim ('/').Split ('/');
			foreach (GameObject go in all.ToArray ()) {
				if (go.name != path [0] || !go.activeInHierarchy || (name.StartsWith ("/") && go.transform.parent != null))
					continue;
				Transform t = path.Length == 1 ? go.transform : go.transform.Find (string.Join ("/", path.Skip (1)));
				if (t != null && t.gameObject.activeInHierarchy)
					return t.gameObject;
			}
			return null;
		}

		public static GameObject FindWithTag (string tag)
		{
			return FindGameObjectsWithTag (tag).FirstOrDefault ();
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return FindWithTag (tag);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			// An unknown tag simply gives an empty array here; Unity throws for a tag that is not
			// defined in its tag list.
			return all.Where (g => g.tag == tag && g.activeInHierarchy).ToArray ();
		}

		public static GameObject CreatePrimitive (PrimitiveType type)
		{
			GameObject go = new GameObject (type.ToString ());
			go.AddComponent<MeshRenderer> ();
			// Every shape other than Sphere gets a BoxCollider and no MeshFilter is added. Unity
			// gives capsules and cylinders a CapsuleCollider, planes and quads a MeshCollider, and
			// every primitive a MeshFilter.
			if (type == PrimitiveType.Sphere)
				go.AddComponent<SphereCollider> ();
			else
				go.AddComponent<BoxCollider> ();
			return go;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public string tag
		{
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		internal virtual void ResetClone ()
		{
		}

		internal void Remove ()
		{
			if (destroyed)
				return;
			if (this is MonoBehaviour) {
				EngineLoop.Enable ((MonoBehaviour)this, false);
				// OnDestroy is sent even if the script was never awoken; Unity only calls it for
				// objects that have been active.
				Messages.Call (this, "OnDestroy");
			}
			destroyed = true;
			gameObject.components.Remove (this);
		}

		public Renderer renderer { get { return gameObject.renderer; } }

		public Collider collider { get { return gameObject.collider; } }

		public Camera camera { get { return gameObject.camera; } }

		public AudioSource audio { get { return gameObject.audio; } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		public T GetComponentInChildren<T> ()
		{
			return gameObject.GetComponentInChildren<T> ();
		}

		public T[] GetComponentsInChildren<T> (bool includeInactive = false)
		{
			return gameObject.GetComponentsInChildren<T> (includeInactive);
		}

		public void SendMessage (string methodName)
		{
			gameObject.SendMessage (methodName);
		}

		public void SendMessage (string methodName, SendMessageOptions options)
		{
			gameObject.SendMessage (methodName, options);
		}

		public void SendMessage (string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			gameObject.SendMessage (methodName, value, options);
		}

		public void SendMessageUpwards (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			gameObject.SendMessageUpwards (methodName, value, options);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string methodName;
		internal float resumeAt;
		internal Coroutine waitFor;
		internal bool done;
		int steppedFrame = -1;

		/// <summary>Runs the routine up to its next yield, once a frame; false once it has finished.</summary>
		internal bool Step ()
		{
			// A routine started on an inactive object ends silently on this first step; Unity does
			// not start it and logs an error.
			if (done || !owner || !owner.gameObject.activeInHierarchy)
				return !(done = true);
			if (steppedFrame == Time.frameCount)
				return true;
			steppedFrame = Time.frameCount;
			if (Time.time < resumeAt || (waitFor != null && !waitFor.done))
				return true;
			waitFor = null;
			if (!routine.MoveNext ())
				return !(done = true);
			object y = routine.Current;
			if (y is WaitForSeconds)
				resumeAt = Time.time + ((WaitForSeconds)y).seconds;
			else if (y is Coroutine)
				waitFor = (Coroutine)y;
			else if (y is IEnumerator)
				waitFor = owner.StartCoroutine ((IEnumerator)y);
			return true;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, live;

		internal override void ResetClone ()
		{
			awoken = started = live = false;
		}

		public static void print (object message)
		{
			Debug.Log (message);
		}

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			return StartCoroutine (routine, null);
		}

		Coroutine StartCoroutine (IEnumerator routine, string methodName)
		{
			Coroutine c = new Coroutine { owner = this, routine = routine, methodName = methodName };
			c.Step ();
			if (!c.done)
				EngineLoop.coroutines.Add (c);
			return c;
		}

		public Coroutine StartCoroutine (string methodName, object value = null)
		{
			MethodInfo m = Messages.Find (GetType (), methodName, value == null ? 0 : 1);
			object[] args = value == null ? new object[0] : new[] { value };
			return StartCoroutine ((IEnumerator)m.Invoke (this, args), methodName);
		}

		public void StopCoroutine (string methodName)
		{
			foreach (Coroutine c in EngineLoop.coroutines.Where (c => c.owner == this && c.methodName == methodName))
				c.done = true;
		}

		public void StopAllCoroutines ()
		{
			foreach (Coroutine c in EngineLoop.coroutines.Where (c => c.owner == this))
				c.done = true;
		}

		public void Invoke (string methodName, float time)
		{
			InvokeRepeating (methodName, time, -1f);
		}

		/// <summary>A negative rate calls once.</summary>
		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			EngineLoop.invokes.Add (new EngineLoop.Invocation { owner = this, methodName = methodName, at = Time.time + time, rate = repeatRate });
		}

		public void CancelInvoke ()
		{
			EngineLoop.invokes.RemoveAll (i => i.owner == this);
		}

		public void CancelInvoke (string methodName)
		{
			EngineLoop.invokes.RemoveAll (i => i.owner == this && i.methodName == methodName);
		}
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform> ();
		Transform parentTransform;

		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return parentTransform; }
			set { SetParent (value, true); }
		}

		public void SetParent (Transform value, bool worldPositionStays = true)
		{
			Vector3 pos = position;
			Quaternion rot = rotation;
			if (parentTransform != null)
				parentTransform.children.Remove (this);
			parentTransform = value;
			if (value != null)
				value.children.Add (this);
			if (worldPositionStays) {
				position = pos;
				rotation = rot;
			}
			EngineLoop.Wake (gameObject);
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index)
		{
			return children [index];
		}

		public Transform Find (string path)
		{
			Transform t = this;
			foreach (string part in path.Split ('/')) {
				t = t.children.FirstOrDefault (c => c.name == part);
				if (t == null)
					return null;
			}
			return t;
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint (localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint (value); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * value; }
		}

		public Vector3 lossyScale
		{
			get { return parentTransform == null ? localScale : Vector3.Scale (parentTransform.lossyScale, localScale); }
		}

		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
		}

		public Vector3 right { get { return rotation * Vector3.right; } }

		public Vector3 up { get { return rotation * Vector3.up; } }

		public Vector3 TransformPoint (Vector3 p)
		{
			Vector3 local = localPosition + localRotation * Vector3.Scale (localScale, p);
			return parentTransform == null ? local : parentTransform.TransformPoint (local);
		}

		public Vector3 InverseTransformPoint (Vector3 p)
		{
			Vector3 local = parentTransform == null ? p : parentTransform.InverseTransformPoint (p);
			Vector3 v = Quaternion.Inverse (localRotation) * (local - localPosition);
			return new Vector3 (v.x / localScale.x, v.y / localScale.y, v.z / localScale.z);
		}

		public Vector3 TransformDirection (Vector3 d)
		{
			return rotation * d;
		}

		public void Translate (Vector3 translation, Space relativeTo = Space.Self)
		{
			position += relativeTo == Space.Self ? TransformDirection (translation) : translation;
		}

		public void LookAt (Vector3 worldPosition)
		{
			Vector3 dir = worldPosition - position;
			if (dir != Vector3.zero)
				rotation = Quaternion.LookRotation (dir);
		}

		public void LookAt (Transform target)
		{
			LookAt (target.position);
		}
	}

	public static class Time
	{
		/// <summary>
		/// These are plain settable fields, where Unity's are read-only; EngineLoop.Frame advances
		/// them and Reset sets them back to zero.
		/// </summary>
		public static float time;
		public static float deltaTime;
		public static int frameCount;
	}

	/// <summary>Finds and calls the scripts' message methods by name, private ones too.</summary>
	static class Messages
	{
		internal static readonly object NoValue = new object ();
		static readonly Dictionary<string, MethodInfo[]> cache = new Dictionary<string, MethodInfo[]> ();

		static MethodInfo[] Methods (Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo[] found;
			if (!cache.TryGetValue (key, out found)) {
				var list = new List<MethodInfo> ();
				for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					list.AddRange (t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where (m => m.Name == name && m.GetParameters ().Length <= 1 && !list.Any (o => o.GetBaseDefinition () == m.GetBaseDefinition ())));
				cache [key] = found = list.ToArray ();
			}
			return found;
		}

		internal static MethodInfo Find (Type type, string name, int parameters)
		{
			return Methods (type, name).FirstOrDefault (m => m.GetParameters ().Length == parameters);
		}

		/// <summary>The overload whose parameter takes the value; a number is converted; else the parameterless one.</summary>
		internal static bool Call (Component target, string name, object value = null)
		{
			if (value == null)
				value = NoValue;
			MethodInfo chosen = null;
			object[] args = null;
			int best = 0;
			foreach (MethodInfo m in Methods (target.GetType (), name)) {
				ParameterInfo[] ps = m.GetParameters ();
				Type p = ps.Length == 1 ? ps [0].ParameterType : null;
				int rank;
				object[] a;
				if (p == null) {
					rank = value == NoValue ? 4 : 1;
					a = new object[0];
				} else if (value == NoValue) {
					rank = 2;
					a = new[] { p.IsValueType ? Activator.CreateInstance (p) : null };
				} else if (p.IsInstanceOfType (value)) {
					rank = 4;
					a = new[] { value };
				} else if ((p.IsPrimitive || p.IsEnum) && value is IConvertible && !(value is string)) {
					rank = 3;
					a = new[] { p.IsEnum ? Enum.ToObject (p, Convert.ToInt32 (value)) : Convert.ChangeType (value, p) };
				} else
					continue;
				if (rank > best) {
					best = rank;
					chosen = m;
					args = a;
				}
			}
			if (chosen == null)
				return false;
			object result = chosen.Invoke (target, args);
			if (result is IEnumerator)
				((MonoBehaviour)target).StartCoroutine ((IEnumerator)result);
			return true;
		}

		/// <summary>Every script of the targets answers, disabled ones too; inactive objects get no messages.</summary>
		internal static void Send (IEnumerable<GameObject> targets, string name, object value, SendMessageOptions options)
		{
			bool answered = false;
			List<GameObject> list = targets.ToList ();
			foreach (GameObject go in list)
				foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour> ())
					if (!b.destroyed && go.activeInHierarchy)
						answered |= Call (b, name, value);
			if (!answered && options == SendMessageOptions.RequireReceiver)
				Debug.LogError ("no script on " + list[0].name + " answers " + name);
		}
	}

	/// <summary>
	/// Stand-in only: what the Unity player does each frame. The host calls Frame to run one frame
	/// for every active object, and Reset to clear the scene between runs.
	/// </summary>
	public static class EngineLoop
	{
		internal class Invocation
		{
			internal MonoBehaviour owner;
			internal string methodName;
			internal float at, rate;
		}

		internal static bool inFrame;
		internal static List<Object> pendingDestroy = new List<Object> ();
		internal static List<Coroutine> coroutines = new List<Coroutine> ();
		internal static List<Invocation> invokes = new List<Invocation> ();
		static List<KeyValuePair<float, Action>> scheduled = new List<KeyValuePair<float, Action>> ();

		internal static void Schedule (float at, Action action)
		{
			scheduled.Add (new KeyValuePair<float, Action> (at, action));
		}

		/// <summary>
		/// After the object's active state changed, for every script of it and its children: now active,
		/// Awake (once) then OnEnable when the script is enabled; no longer active, OnDisable.
		/// </summary>
		internal static void Wake (GameObject go)
		{
			bool active = go.activeInHierarchy;
			foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour> ()) {
				if (b.destroyed)
					continue;
				if (active && !b.awoken) {
					b.awoken = true;
					Messages.Call (b, "Awake");
				}
				Enable (b, active && b.enabled);
			}
			foreach (Transform child in go.transform.children.ToArray ())
				Wake (child.gameObject);
		}

		/// <summary>OnEnable when the script comes alive, OnDisable when it stops being so.</summary>
		internal static void Enable (MonoBehaviour b, bool alive)
		{
			if (b.live == alive)
				return;
			b.live = alive;
			Messages.Call (b, alive ? "OnEnable" : "OnDisable");
		}

		static MonoBehaviour[] Running ()
		{
			return GameObject.all.Where (g => g.activeInHierarchy).SelectMany (g => g.components).OfType<MonoBehaviour> ()
				.Where (b => b.enabled && b.awoken && !b.destroyed).ToArray ();
		}

		/// <summary>One frame: time advances, then Start, Update, timed destroys, invokes, coroutines, LateUpdate, triggers, OnPostRender (scripts beside an enabled camera), OnGUI.</summary>
		public static void Frame (float seconds)
		{
			Time.deltaTime = seconds;
			Time.time += seconds;
			Time.frameCount++;
			inFrame = true;
			try {
				foreach (MonoBehaviour b in Running ())
					if (!b.started) {
						b.started = true;
						Messages.Call (b, "Start");
					}
				foreach (MonoBehaviour b in Running ())
					if (b.started)
						Messages.Call (b, "Update");
				foreach (var s in scheduled.Where (s => s.Key <= Time.time).ToList ()) {
					scheduled.Remove (s);
					s.Value ();
				}
				foreach (Invocation i in invokes.Where (i => i.at <= Time.time).ToList ()) {
					if (i.rate < 0f)
						invokes.Remove (i);
					else
						i.at += Mathf.Max (i.rate, 0.0001f);
					if (i.owner && i.owner.gameObject.activeInHierarchy)
						Messages.Call (i.owner, i.methodName);
				}
				foreach (Coroutine c in coroutines.ToList ())
					if (!c.Step ())
						coroutines.Remove (c);
				foreach (MonoBehaviour b in Running ())
					if (b.started)
						Messages.Call (b, "LateUpdate");
				// Trigger messages come after LateUpdate here; in Unity the physics step and its
				// OnTrigger messages run before Update.
				Physics.StepTriggers ();
				foreach (MonoBehaviour b in Running ())
					if (b.started && b.camera && b.camera.enabled)
						Messages.Call (b, "OnPostRender");
				foreach (MonoBehaviour b in Running ())
					if (b.started)
						Messages.Call (b, "OnGUI");
			} finally {
				inFrame = false;
				Input.EndFrame ();
			}
			foreach (Object o in pendingDestroy.ToList ())
				Object.DestroyNow (o);
			pendingDestroy.Clear ();
		}

		/// <summary>Runs frames of the given length until the seconds have passed.</summary>
		public static void Run (float seconds, float frame = 0.05f)
		{
			for (float t = 0f; t < seconds - 0.0001f; t += frame)
				Frame (frame);
		}

		/// <summary>Clears every object, coroutine and invoke, and sets the clock back to zero.</summary>
		public static void Reset ()
		{
			foreach (MonoBehaviour b in GameObject.all.SelectMany (g => g.components).OfType<MonoBehaviour> ().ToList ())
				Enable (b, false);
			foreach (GameObject go in GameObject.all.ToList ()) {
				go.destroyed = true;
				foreach (Component c in go.components)
					c.destroyed = true;
			}
			GameObject.all.Clear ();
			pendingDestroy.Clear ();
			coroutines.Clear ();
			invokes.Clear ();
			scheduled.Clear ();
			Time.time = 0f;
			Time.deltaTime = 0f;
			Time.frameCount = 0;
			Input.Clear ();
		}
	}
}
