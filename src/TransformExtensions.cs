using UnityEngine;

/// <summary>
/// Component lookups over a whole hierarchy.
/// </summary>
public static class TransformExtensions
{
	/// <summary>
	/// Every T on the object and its children, inactive ones included.
	/// </summary>
	public static T[] GetAllComponentsInChildren<T>(GameObject go) where T : Component
	{
		return go.GetComponentsInChildren<T>(true);
	}
}
