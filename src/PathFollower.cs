/*
 * Moves the agent along a chain of PathPoint objects that starts at PathManager's start point, and
 * lets the player run or stop it with keys or GUI buttons. Update turns toward the current point
 * and walks to it. SwitchTarget follows NextPoint and cuts the link behind, so the route is used
 * up as it goes. ManageSpeed runs in LateUpdate on the distance Update just measured, and nothing
 * moves until canMove is set.
 */
using UnityEngine;
using System.Collections.Generic;

public class PathFollower : MonoBehaviour
{

	public bool Rotating, Moving;
	PathPoint target;
	/// <summary>
	/// False until the first SwitchTarget. Until then LookAt aims at the target's first available
	/// point instead of the target itself.
	/// </summary>
	bool moved;
	bool run;
	float speed;

	public float normalSpeed = 2.1f;

	public float fastSpeed = 3.3f;

	float distance;

	public bool canMove;

	public float rotateSpeed;

	private Vector3 MyPos;


	public float Speed {
		get{ return speed; }
		set{ speed = value; }
	}

	public PathPoint Target {
		get{ return target; }
		set{ target = value;}
	}

	public bool Run {
		get{ return run; }
		set{ run = value; }
	}

	// Use this for initialization
	void Awake () 
	{
		run = false;
		canMove = false;
		speed = 3.0f;
		// Set in Awake, so this replaces any rotateSpeed value serialized in the inspector.
		rotateSpeed = 25.0f;

	}
	
    void Start()
    {
       target = MonoSingleton<PathManager>.Instance.GetStartPathPoint();
    }
	
	void Update () 
	{
		
		if (TutorialManager.isDialog)
			return;
		
		if (!canMove) 
			return;		

		MyPos = new Vector3 (transform.position.x, 1.0f, transform.position.z);

		if (GamePlayManager.InGameScreen == InGameScreens.Game) {
			// Horizontal distance only. ManageSpeed reuses it in LateUpdate.
			distance = Vector3.Distance (transform.position, new Vector3 (target.transform.position.x, transform.position.y, target.transform.position.z));

			if (distance < 0.1f) {
				SwitchTarget ();
			}
			
			// Moving is true only when a step was actually taken at nonzero speed.
			if (!Rotating) {			
				if (canMove) {
					if (distance > 0.1f) {
						transform.Translate (Vector3.forward * Time.deltaTime * Speed);
						if (Speed != 0.0f) {
							Moving = true;
						}  else {
							Moving = false;
						}
					} else {
						Moving = false;
					}
				} else {
					Moving = false;
				}
				
			} else {
				Vector3 diff = new Vector3 (target.transform.position.x, transform.position.y, target.transform.position.z) - transform.position;
				Vector3 fwd = transform.forward;
				float angle = Vector3.Angle (diff, fwd);
				// Turning ends at 15 degrees, wider than the 10 degrees at which SwitchTarget
				// starts a turn. A small misalignment therefore clears on the next frame, and
				// LookAt finishes the turn while walking.
				if (angle <= 15.0f) {
					Rotating = false;
				} 

				Moving = false;

			}
	
			LookAt (target.transform);
		} else {
			Moving = false;  
		}


	}

	void LateUpdate ()
	{
		ManageSpeed ();
	}

	void ManageSpeed ()
	{

		if (distance > 0.1f) {
			// While AgentABehaviour has a target or is checking range, input is ignored and normal
			// speed applies. The down key sets speed 0, which Update then reports as not Moving.
			if (!GetComponent<AgentABehaviour>().Target && !GetComponent<AgentABehaviour>().CheckRange) {
				if (GUIManager.upButton || Input.GetKey (KeyCode.UpArrow) || Input.GetKey (KeyCode.W)) {
					Speed = fastSpeed;
					run = true;
				} else if (GUIManager.downButton || Input.GetKey (KeyCode.DownArrow) || Input.GetKey (KeyCode.S)) {
					Speed = 0.0f;
					run = false;
				} else {
					Speed = normalSpeed;
					run = false;
				}
			} else {
				Speed = normalSpeed;
				run = false;

			}

		} else {
			Speed = normalSpeed;
			run = false;
		}

	}

	public void _Run () 
	{
		Speed = fastSpeed;
		run = true;
	}

	public void _Stop () 
	{
		Speed = 0.0f;
		run = false;
	}

	void LookAt (Transform _target)
	{

		// Skips when the agent stands exactly on the target in x and z, where the look direction
		// would be zero.
		if (transform.position.x == _target.position.x) {
			if (transform.position.z == _target.position.z) {
				return;
			}
		}

		Vector3 pos = Vector3.zero;
		if (moved == false) {
			PathPoint firstPoint = target.GetFirstAvailablePoint ();
			if (firstPoint) {
				Transform firstPointTransform = firstPoint.gameObject.transform;
				pos = new Vector3(firstPointTransform.position.x, transform.position.y, firstPointTransform.position.z);
			}
			
		}else {
			pos = new Vector3(_target.position.x, transform.position.y, _target.position.z);
		}

		Quaternion rotation = Quaternion.LookRotation (pos - transform.position);
		transform.rotation = Quaternion.Slerp (transform.rotation, rotation, Time.deltaTime * rotateSpeed);
	}
	

	public void SwitchTarget ()
	{
		if (!target)
			return;

		if (moved == false) {
			moved = true;
		}	

		if (target.NextPoint != null) {
			if (target.ActivePathPoint == false) {
				// Points not flagged active are removed from PathManager's shared list once they
				// are passed.
				PathManager.pathPoints.Remove (target);
			}
			target = target.NextPoint.GetComponent<PathPoint> ();
		}	

		// Detaches the new target from the point before it in both directions, so the chain cannot
		// lead back along it.
		if (target.BackPoint) {
			target.BackPoint.GetComponent<PathPoint>().NextPoint = null;
			target.BackPoint = null;
		}		

		Vector3 diff = new Vector3(target.transform.position.x, transform.position.y, target.transform.position.z) - transform.position;
		Vector3 fwd = transform.forward;
		float angle = Vector3.Angle(diff, fwd);
		if (angle <= 10.0f) {
			Rotating = false;
		} else {
			Rotating = true;
		}
	}

	void OnDrawGizmos()
	{
		// A ray of length one along forward, drawn from MyPos, which is held at height 1.
		Vector3 fwd = transform.TransformDirection (new Vector3 (0, 0, 1));
		Gizmos.DrawRay (MyPos, fwd);
	}

	
}
