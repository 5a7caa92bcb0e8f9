// Stand-in for the FingerGestures plug-in (stubs/FingerGestures): the gestures its recognizers send to an object as the messages OnPinch, OnDrag and OnDoubleTap (a host sends them with SendMessage).
using UnityEngine;

public enum ContinuousGesturePhase
{
	Started,
	Updated,
	Ended
}

/// <summary>
/// Delta: how much the gap between the two fingers grew since the last message, in pixels.
/// </summary>
public class PinchGesture
{
	public float Delta;
}

/// <summary>
/// DeltaMove: how far the finger moved since the last message, in pixels.
/// </summary>
public class DragGesture
{
	public Vector2 DeltaMove;
	public ContinuousGesturePhase Phase;
}

public class TapGesture
{
}

public static class FingerGesturesExtensions
{
	/// <summary>
	/// A screen distance in pixels as centimetres at the screen's dpi (2.54 cm an inch).
	/// </summary>
	public static float Centimeters (this float pixels)
	{
		return pixels / Screen.dpi * 2.54f;
	}
}
