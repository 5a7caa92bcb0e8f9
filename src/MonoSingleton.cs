using UnityEngine;

/// <summary>
/// The one T of the scene: the instance that woke last, else the first one found.
/// </summary>
public class MonoSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
	static T instance;

	public static T Instance
	{
		get
		{
			if (!instance)
				instance = FindObjectOfType<T>();
			return instance;
		}
	}

	protected virtual void Awake()
	{
		instance = this as T;
	}
}
