/*
 * Each frame this object is turned toward the linked player's current target at height 1. The
 * target is read from AgentABehaviour when iPLayer is set, or from VisionAgent otherwise.
 */
using UnityEngine;

public class AimTarget : MonoBehaviour {

	public Transform player;
	Vector3 relativePos;
	Quaternion rotation;

	//para indexar el componente AgentABehavoiur o VisionAgent
	public bool iPLayer;
	
	// Use this for initialization
	void Awake () {
	}
	void Start(){
		RotateToTarget ();
	}
	// Update is called once per frame
	void Update () {
		RotateToTarget ();
	}

	void RotateToTarget ()
	{
		Vector3 target = new Vector3();
		Vector3 aimPoint = new Vector3();
		if(iPLayer){
			if(player.GetComponent<AgentABehaviour>().Target){
				target = player.GetComponent<AgentABehaviour>().Target.position;
			}
		}else{
			if(player.GetComponent<VisionAgent>().Target){
				target = player.GetComponent<VisionAgent>().Target.position;
			}
		}
		// With no target the vector stays at zero, so this object aims at the world point (0, 1,
		// 0).
		aimPoint = new Vector3(target.x, 1, target.z);
		relativePos = aimPoint - transform.position;
		rotation = Quaternion.LookRotation(relativePos);
		transform.rotation = rotation;
	}
}
