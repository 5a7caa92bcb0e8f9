// Stand-in for the Unity engine's physics (stubs/UnityEngine): colliders (sphere, box), Rigidbody, raycasts, overlaps, layer masks and trigger enters, computed over the scene's enabled colliders.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public enum ForceMode
	{
		Force
	}

	/// <summary>A collider without a shape of its own is a point at its transform.</summary>
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }

		/// <summary>The point of this collider's volume nearest to p (p itself when inside).</summary>
		internal virtual Vector3 ClosestPoint (Vector3 p)
		{
			return transform.position;
		}

		/// <summary>Where the ray (unit direction) enters this collider; false when it misses or starts inside.</summary>
		internal virtual bool Cast (Vector3 origin, Vector3 direction, out float distance, out Vector3 normal)
		{
			distance = 0f;
			normal = Vector3.zero;
			return false;
		}

		/// <summary>World-space axis-aligned bounds, as min and max corners.</summary>
		internal virtual void WorldBounds (out Vector3 min, out Vector3 max)
		{
			min = max = transform.position;
		}
	}

	public class SphereCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;

		internal Vector3 WorldCenter { get { return transform.TransformPoint (center); } }

		internal float WorldRadius
		{
			get {
				Vector3 s = transform.lossyScale;
				return radius * Mathf.Max (Mathf.Abs (s.x), Mathf.Max (Mathf.Abs (s.y), Mathf.Abs (s.z)));
			}
		}

		internal override Vector3 ClosestPoint (Vector3 p)
		{
			Vector3 c = WorldCenter;
			Vector3 d = p - c;
			float r = WorldRadius;
			return d.magnitude <= r ? p : c + d.normalized * r;
		}

		internal override bool Cast (Vector3 origin, Vector3 direction, out float distance, out Vector3 normal)
		{
			distance = 0f;
			normal = Vector3.zero;
			Vector3 c = WorldCenter;
			float r = WorldRadius;
			Vector3 m = origin - c;
			float b = Vector3.Dot (m, direction);
			float k = Vector3.Dot (m, m) - r * r;
			if (k <= 0f || b > 0f)
				return false;
			float disc = b * b - k;
			if (disc < 0f)
				return false;
			distance = -b - Mathf.Sqrt (disc);
			normal = (origin + direction * distance - c).normalized;
			return true;
		}

		internal override void WorldBounds (out Vector3 min, out Vector3 max)
		{
			Vector3 r = Vector3.one * WorldRadius;
			min = WorldCenter - r;
			max = WorldCenter + r;
		}
	}

	/// <summary>The box is worked in its own local space, so rotation and scale are honoured.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		internal override Vector3 ClosestPoint (Vector3 p)
		{
			Vector3 l = transform.InverseTransformPoint (p);
			Vector3 h = size * 0.5f;
			Vector3 q = new Vector3 (Mathf.Clamp (l.x, center.x - h.x, center.x + h.x),
				Mathf.Clamp (l.y, center.y - h.y, center.y + h.y),
				Mathf.Clamp (l.z, center.z - h.z, center.z + h.z));
			return q == l ? p : transform.TransformPoint (q);
		}

		internal override bool Cast (Vector3 origin, Vector3 direction, out float distance, out Vector3 normal)
		{
			distance = 0f;
			normal = Vector3.zero;
			// origin + t * direction maps to lo + t * ld, so t is the world distance.
			Vector3 lo = transform.InverseTransformPoint (origin);
			Vector3 ld = transform.InverseTransformPoint (origin + direction) - lo;
			Vector3 h = size * 0.5f;
			float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
			int axis = -1;
			bool inside = true;
			for (int i = 0; i < 3; i++) {
				float min = center [i] - h [i], max = center [i] + h [i];
				if (lo [i] < min || lo [i] > max)
					inside = false;
				if (Mathf.Abs (ld [i]) < 1e-9f) {
					if (lo [i] < min || lo [i] > max)
						return false;
					continue;
				}
				float t1 = (min - lo [i]) / ld [i], t2 = (max - lo [i]) / ld [i];
				if (t1 > t2) {
					float t = t1;
					t1 = t2;
					t2 = t;
				}
				if (t1 > tmin) {
					tmin = t1;
					axis = i;
				}
				tmax = Mathf.Min (tmax, t2);
			}
			if (inside || axis < 0 || tmin > tmax || tmin < 0f)
				return false;
			Vector3 n = Vector3.zero;
			n [axis] = ld [axis] > 0f ? -1f : 1f;
			distance = tmin;
			normal = transform.TransformDirection (n);
			return true;
		}

		internal override void WorldBounds (out Vector3 min, out Vector3 max)
		{
			Vector3 h = size * 0.5f;
			min = new Vector3 (float.PositiveInfinity, float.PositiveInfinity, float.PositiveInfinity);
			max = -min;
			for (int i = 0; i < 8; i++) {
				Vector3 p = transform.TransformPoint (center + new Vector3 ((i & 1) == 0 ? -h.x : h.x, (i & 2) == 0 ? -h.y : h.y, (i & 4) == 0 ? -h.z : h.z));
				min = new Vector3 (Mathf.Min (min.x, p.x), Mathf.Min (min.y, p.y), Mathf.Min (min.z, p.z));
				max = new Vector3 (Mathf.Max (max.x, p.x), Mathf.Max (max.y, p.y), Mathf.Max (max.z, p.z));
			}
		}
	}

	/// <summary>Forces change the recorded velocity (mass-scaled, one 0.02 s step, as ForceMode.Force does); nothing integrates it.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity = Vector3.zero;
		public float mass = 1f;
		public bool isKinematic;
		public void AddForce (Vector3 force, ForceMode mode = ForceMode.Force)
		{
			if (isKinematic)
				return;
			velocity += force * 0.02f / mass;
		}

		/// <summary>Pushes away from the explosion (its centre lowered by upwardsModifier), falling off linearly to nothing at the radius; radius 0 pushes at full force.</summary>
		public void AddExplosionForce (float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier = 0f, ForceMode mode = ForceMode.Force)
		{
			float distance = Vector3.Distance (transform.position, explosionPosition);
			if (explosionRadius > 0f && distance > explosionRadius)
				return;
			float scale = explosionRadius > 0f ? 1f - distance / explosionRadius : 1f;
			Vector3 dir = (transform.position - (explosionPosition - Vector3.up * upwardsModifier)).normalized;
			AddForce (dir * explosionForce * scale, mode);
		}
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Vector3 normal;
		public float distance;
		public Collider collider;

		/// <summary>
		/// Unity gives the transform of the hit collider's attached Rigidbody when there is one,
		/// and the collider's own transform otherwise; this stub always takes the collider's.
		/// </summary>
		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}

	public struct LayerMask
	{
		// Unity's built-in layers, then the project's own names (found in src/) from 8 up.
		static readonly Dictionary<string, int> layers = new Dictionary<string, int> {
			{ "Default", 0 }, { "TransparentFX", 1 }, { "Ignore Raycast", 2 }, { "Water", 4 }, { "UI", 5 },
			{ "Enemy", 8 }, { "GrenadePath", 9 }
		};

		public int value;

		public static implicit operator int (LayerMask mask)
		{
			return mask.value;
		}

		public static implicit operator LayerMask (int value)
		{
			return new LayerMask { value = value };
		}

		/// <summary>-1 for a name that is not a layer.</summary>
		public static int NameToLayer (string layerName)
		{
			int layer;
			return layers.TryGetValue (layerName, out layer) ? layer : -1;
		}

		public static int GetMask (params string[] layerNames)
		{
			int mask = 0;
			foreach (string name in layerNames) {
				int layer = NameToLayer (name);
				if (layer != -1)
					mask |= 1 << layer;
			}
			return mask;
		}
	}

	/// <summary>Casts see the enabled colliders of active objects whose layer is in the mask, triggers included, never one the cast starts inside.</summary>
	public static class Physics
	{
		public const int IgnoreRaycastLayer = 1 << 2;
		public const int DefaultRaycastLayers = ~IgnoreRaycastLayer;
		public const int AllLayers = ~0;

		public static bool Raycast (Vector3 origin, Vector3 direction, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			RaycastHit hit;
			return Cast (origin, direction, maxDistance, layerMask, out hit);
		}

		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			return Cast (origin, direction, maxDistance, layerMask, out hitInfo);
		}

		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			return Cast (ray.origin, ray.direction, maxDistance, layerMask, out hitInfo);
		}

		public static bool Linecast (Vector3 start, Vector3 end, int layerMask = DefaultRaycastLayers)
		{
			RaycastHit hit;
			return Cast (start, end - start, Vector3.Distance (start, end), layerMask, out hit);
		}

		/// <summary>Every collider whose volume touches the sphere.</summary>
		public static Collider[] OverlapSphere (Vector3 position, float radius, int layerMask = AllLayers)
		{
			var found = new List<Collider> ();
			foreach (Collider c in Colliders (layerMask))
				if (Vector3.Distance (c.ClosestPoint (position), position) <= radius)
					found.Add (c);
			return found.ToArray ();
		}

		static bool Cast (Vector3 origin, Vector3 direction, float maxDistance, int layerMask, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit ();
			Vector3 dir = direction.normalized;
			if (dir == Vector3.zero)
				return false;
			bool found = false;
			foreach (Collider c in Colliders (layerMask)) {
				float distance;
				Vector3 normal;
				if (c.Cast (origin, dir, out distance, out normal) && distance <= maxDistance && (!found || distance < hitInfo.distance)) {
					hitInfo = new RaycastHit { point = origin + dir * distance, normal = normal, distance = distance, collider = c };
					found = true;
				}
			}
			return found;
		}

		static List<Collider> Colliders (int layerMask)
		{
			var list = new List<Collider> ();
			foreach (GameObject go in GameObject.all)
				if (go.activeInHierarchy && (layerMask & (1 << go.layer)) != 0)
					foreach (Collider c in go.GetComponents<Collider> ())
						if (c.enabled)
							list.Add (c);
			return list;
		}

		static bool Overlap (Collider a, Collider b)
		{
			SphereCollider s = a as SphereCollider ?? b as SphereCollider;
			if (s != null) {
				Collider other = ReferenceEquals (s, a) ? b : a;
				Vector3 c = s.WorldCenter;
				return Vector3.Distance (other.ClosestPoint (c), c) <= s.WorldRadius;
			}
			// When neither collider is a sphere, the test uses only their world axis-aligned
			// bounds, so rotated boxes can count as overlapping when only their bounding boxes
			// meet. Unity tests the real shapes.
			Vector3 amin, amax, bmin, bmax;
			a.WorldBounds (out amin, out amax);
			b.WorldBounds (out bmin, out bmax);
			return amin.x <= bmax.x && bmin.x <= amax.x && amin.y <= bmax.y && bmin.y <= amax.y && amin.z <= bmax.z && bmin.z <= amax.z;
		}

		/// <summary>An unordered pair of colliders, compared by reference.</summary>
		sealed class PairComparer : IEqualityComparer<KeyValuePair<Collider, Collider>>
		{
			public bool Equals (KeyValuePair<Collider, Collider> p, KeyValuePair<Collider, Collider> q)
			{
				return ReferenceEquals (p.Key, q.Key) && ReferenceEquals (p.Value, q.Value)
					|| ReferenceEquals (p.Key, q.Value) && ReferenceEquals (p.Value, q.Key);
			}

			public int GetHashCode (KeyValuePair<Collider, Collider> p)
			{
				return RuntimeHelpers.GetHashCode (p.Key) ^ RuntimeHelpers.GetHashCode (p.Value);
			}
		}

		static HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>> (new PairComparer ());

		/// <summary>Once a frame: OnTriggerEnter(other) to both objects of each pair, one of them a trigger, that has just started to overlap.</summary>
		internal static void StepTriggers ()
		{
			List<Collider> all = Colliders (AllLayers);
			var now = new HashSet<KeyValuePair<Collider, Collider>> (new PairComparer ());
			var entered = new List<KeyValuePair<Collider, Collider>> ();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++) {
					Collider a = all [i], b = all [j];
					// Unity fires trigger enters only when at least one of the two colliders has a
					// Rigidbody; this stub does not check for one.
					if ((!a.isTrigger && !b.isTrigger) || ReferenceEquals (a.gameObject, b.gameObject) || !Overlap (a, b))
						continue;
					var pair = new KeyValuePair<Collider, Collider> (a, b);
					now.Add (pair);
					if (!touching.Contains (pair))
						entered.Add (pair);
				}
			touching = now;
			foreach (var pair in entered) {
				if (pair.Key && pair.Value)
					pair.Key.gameObject.SendMessage ("OnTriggerEnter", pair.Value, SendMessageOptions.DontRequireReceiver);
				if (pair.Key && pair.Value)
					pair.Value.gameObject.SendMessage ("OnTriggerEnter", pair.Key, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
