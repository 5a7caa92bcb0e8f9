/*
 * Holds the shared screen state that decides whether the tactic or the game camera renders, and
 * builds a hidden set of sphere markers from the container's transforms. InGameScreen is static,
 * so other components can change it, and Update applies it to the two cameras on the next frame.
 */
using UnityEngine;

public class GamePlayManager : MonoBehaviour
{

	/// <summary>
	/// Static, so it survives scene changes; Start puts it back to Tactic each time this component
	/// starts.
	/// </summary>
	public static InGameScreens InGameScreen = InGameScreens.Tactic;

	public static Transform armingBomb;

	/// <summary>
	/// Camera for tactical scene.
	/// </summary>
	public Camera tacticCamera;

	/// <summary>
	/// Camera for game scene.
	/// </summary>
	public Camera gameCamera;

	public Transform container;

	public Material material;

	public static GameObject floorPath;

	#region UNITY_CALLS
	void Start ()
	{
		InGameScreen = InGameScreens.Tactic;

		CreateFloorPath ();
	}

	#endregion

	void CreateFloorPath ()
	{
		if (!container) {
			Debug.LogWarning ("No floor path available");
			return;
		}

		GameObject root = new GameObject ("FloorPath");
		root.transform.parent = container.parent;

		// GetComponentsInChildren also returns the container's own transform, so the container
		// gets a marker too unless it is named "Floors".
		Transform[] paths = container.GetComponentsInChildren<Transform> ();
		int i = 0;
		foreach (var p in paths) {
			if (p.name == "Floors" || p.name.Contains ("_Avoid"))
				continue;

			GameObject node = GameObject.CreatePrimitive (PrimitiveType.Sphere);
			node.name = "Path" + i;
			node.transform.parent = root.transform;
			node.transform.position = p.position;
			node.renderer.material = material;
			node.layer = LayerMask.NameToLayer ("GrenadePath");
			i++;
		}

		// Kept in a static field and left inactive after it is built.
		floorPath = root;
		floorPath.SetActive (false);

	}

	void Update ()
	{
		switch (InGameScreen) {
		case InGameScreens.Tactic:	
			tacticCamera.enabled = true;
			gameCamera.enabled = false;

			break;
		case InGameScreens.Game:
			tacticCamera.enabled = false;
			gameCamera.enabled = true;

			break;
		default:
			break;

		}

	}
}
