// Stand-in for NGUI's UIEventListener (stubs/NGUI): NGUI delivers a click as the message OnClick, and a press or release as OnPress (bool), to the object; this passes them on to onClick and onPress.
using System;
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
	public Action<GameObject> onClick;
	public Action<GameObject, bool> onPress;

	void OnClick ()
	{
		if (onClick != null)
			onClick (gameObject);
	}

	void OnPress (bool pressed)
	{
		if (onPress != null)
			onPress (gameObject, pressed);
	}

	/// <summary>
	/// The object's listener, added on first use.
	/// </summary>
	public static UIEventListener Get (GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener> ();
		if (listener == null)
			listener = go.AddComponent<UIEventListener> ();
		return listener;
	}
}
