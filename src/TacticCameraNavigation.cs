/*
 * Drives the orthographic camera's zoom and pan on the tactic screen and forwards drags to
 * CameraFollow otherwise. Gesture callbacks only record input in targetZoom and dragDelta; Update
 * applies it, clears dragDelta, clamps position to a range that widens as you zoom in, and eases
 * orthographicSize toward targetZoom. Leaving the tactic screen resets zoom and position.
 */
using UnityEngine;

public class TacticCameraNavigation : MonoBehaviour
{
	GameObject gui;
	float targetZoom;
	Vector3 startPos;
	float panRange;
	float[] zoomLimit = new float[2] { 1, 1 };

	public CameraFollow cameraFollow;
	Vector2 dragDelta;

	void Start ()
	{
		zoomLimit[0] = 5;
		zoomLimit[1] = camera.orthographicSize;
		targetZoom = zoomLimit[1];
		startPos = transform.position;
		gui = GameObject.FindWithTag("GUI");
	}

	void Update ()
	{
		if(GamePlayManager.InGameScreen==InGameScreens.Tactic)
		{
			if (dragDelta != Vector2.zero)
			{
				Vector3 panDelta = new Vector3(-dragDelta.x, -dragDelta.y, 0);
				transform.Translate(panDelta*Time.deltaTime*(1/camera.orthographicSize)*5);
			}
			dragDelta = Vector2.zero;
			
			// Example: start size 10 and current size 6 give panRange 4, so local x and z stay
			// within -4..4, and y is forced to 0.
			panRange = zoomLimit[1] - camera.orthographicSize;
			transform.localPosition = new Vector3(Mathf.Clamp(transform.localPosition.x, panRange * -1, panRange), 0, Mathf.Clamp(transform.localPosition.z, panRange * -1, panRange));
			}
		else
		{
			targetZoom = zoomLimit[1];
			transform.position = startPos;
		}
		targetZoom = Mathf.Clamp(targetZoom, zoomLimit[0], zoomLimit[1]);
		camera.orthographicSize = Mathf.Lerp(camera.orthographicSize, targetZoom, Time.deltaTime * 5);
	}
	
	void OnPinch (PinchGesture gesture)
	{
		// Each centimetre of pinch delta moves targetZoom by 2 in the opposite direction; Update
		// later clamps it.
		targetZoom += gesture.Delta.Centimeters() * -2;
	}

	void OnDrag (DragGesture gesture)
	{
		if(GamePlayManager.InGameScreen==InGameScreens.Tactic)
			dragDelta = gesture.DeltaMove;
		else
		{

			if(GUIManager.upButton || GUIManager.downButton)
			{
				cameraFollow.IsDraging = false;
				return;
			}
			
			if(gesture.Phase == ContinuousGesturePhase.Started)
			{
				cameraFollow.IsDraging = true;
			}
			if(gesture.Phase == ContinuousGesturePhase.Updated)
			{
				cameraFollow.DragView(gesture.DeltaMove);
			}
			else if (gesture.Phase == ContinuousGesturePhase.Ended)
			{
				cameraFollow.IsDraging = false;
			}
		}
	}
	void OnDoubleTap (TapGesture gesture)
	{
		gui.SendMessage("RemoveWeaponEnemy",
		                Input.mousePosition,SendMessageOptions.DontRequireReceiver);
	}
}
