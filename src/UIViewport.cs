using UnityEngine;

/// <summary>
/// Add this script to any camera to sync up this camera's view to the specified source camera.
/// </summary>

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;

	Camera mCam;

	/// <summary>
	/// Cache the camera and the source camera.
	/// </summary>

	void Start()
	{
		mCam = camera;
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	/// <summary>
	/// Sync up the viewport with the source camera.
	/// </summary>

	void LateUpdate()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);

			// Screen y grows upward, so br.y is the bottom edge. On a 1000x500 screen, tl
			// (100,400) and br (600,100) give rect (0.1, 0.2, 0.5, 0.6).
			Rect rect = new Rect( tl.x / Screen.width, br.y / Screen.height, (br.x - tl.x) / Screen.width, (tl.y - br.y) / Screen.height);
			// The orthographic size scales with the height fraction.
			float size = fullSize * rect.height;
	
			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != size) mCam.orthographicSize = size;
		}
	}
}
