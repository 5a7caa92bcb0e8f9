// Stand-in for the PoolManager plug-in's SpawnPool (stubs/PoolManager): spawns copies of prefabs and takes them back for reuse.
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SpawnPool : MonoBehaviour
{
	/// <summary>
	/// Prefabs that can be spawned by name (the pool's Inspector list). A name not listed here is
	/// loaded through Resources.Load.
	/// </summary>
	public List<GameObject> prefabs = new List<GameObject> ();

	Dictionary<GameObject, GameObject> prefabOf = new Dictionary<GameObject, GameObject> ();
	List<GameObject> despawned = new List<GameObject> ();

	/// <summary>
	/// An active copy of the prefab at position and rotation: a despawned copy of it if one is
	/// left, else a new one.
	/// </summary>
	public GameObject Spawn (GameObject prefab, Vector3 position, Quaternion rotation)
	{
		GameObject instance = despawned.Find (go => go && prefabOf [go] == prefab);
		if (instance) {
			despawned.Remove (instance);
			instance.transform.position = position;
			instance.transform.rotation = rotation;
		} else {
			instance = (GameObject)Instantiate (prefab, position, rotation);
			prefabOf [instance] = prefab;
		}
		instance.SetActive (true);
		return instance;
	}

	public GameObject Spawn (string prefabName, Vector3 position, Quaternion rotation)
	{
		GameObject prefab = prefabs.Find (p => p && p.name == prefabName);
		if (!prefab)
			prefab = Resources.Load (prefabName) as GameObject;
		if (!prefab) {
			Debug.LogError ("SpawnPool " + name + ": no prefab named " + prefabName);
			return null;
		}
		return Spawn (prefab, position, rotation);
	}

	/// <summary>
	/// Deactivates the copy and keeps it for the next Spawn of its prefab.
	/// </summary>
	public void Despawn (GameObject instance)
	{
		instance.SetActive (false);
		if (!despawned.Contains (instance))
			despawned.Add (instance);
	}

	public void Despawn (GameObject instance, float seconds)
	{
		StartCoroutine (DespawnAfter (instance, seconds));
	}

	IEnumerator DespawnAfter (GameObject instance, float seconds)
	{
		yield return new WaitForSeconds (seconds);
		if (instance)
			Despawn (instance);
	}
}
