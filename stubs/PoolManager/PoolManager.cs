// Stand-in for the PoolManager plug-in (stubs/PoolManager): the scene's spawn pools, found by name.
using UnityEngine;
using System.Collections.Generic;

public static class PoolManager
{
	public static readonly PoolsByName Pools = new PoolsByName ();
}

/// <summary>
/// Pools by name. A pool is made on first use as an object of the scene, so clearing the scene
/// clears its pools too.
/// </summary>
public class PoolsByName
{
	Dictionary<string, SpawnPool> pools = new Dictionary<string, SpawnPool> ();

	public SpawnPool this [string poolName] {
		get {
			SpawnPool pool;
			if (!pools.TryGetValue (poolName, out pool) || !pool) {
				pool = new GameObject (poolName).AddComponent<SpawnPool> ();
				pools [poolName] = pool;
			}
			return pool;
		}
	}
}
