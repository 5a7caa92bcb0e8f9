/*
 * Eases this object toward the Player-tagged object plus offset unless a drag is active, and turns
 * the camera to face the player. TacticCameraNavigation sets IsDraging and calls DragView, so the
 * follow resumes once IsDraging is cleared.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
	Transform target;
	public Camera camera;
	public Vector3 offset=new Vector3();

	bool isDraging = false;
	public bool IsDraging
	{
		get{return isDraging;}
		set{isDraging = value;}
	}

	void Start () 
	{
		if(!camera)
		{
			camera = Camera.main;
		}
		// Throws if no object carries the Player tag.
		target = GameObject.FindGameObjectWithTag("Player").transform;
	}
	
	void Update () 
	{
		if(IsDraging == false)
		{
			Vector3 position = new Vector3(target.position.x+offset.x,
			                               target.position.y+offset.y,
			                               target.position.z+offset.z);
			this.transform.position = Vector3.Lerp (this.transform.position, position, Time.deltaTime * 5);
		}
	}
	void LateUpdate()
	{
		Vector3 dir = target.position-camera.transform.position;
		Quaternion rot = Quaternion.LookRotation(dir);
		camera.transform.rotation = Quaternion.Lerp(
			camera.transform.rotation, 
			rot,Time.deltaTime*10);
	}
	public void DragView (Vector2 position)
	{
		transform.Translate(new Vector3(position.x, 0,position.y)*Time.deltaTime);
	}
}
