/*
 * Moves an object along points taken from PathPointsParent's children, drawing the path with line
 * renderers. Start copies the positions into _pathPoints as a backup and into pathPoints as the
 * working list. Update walks toward the current target, and SwitchTarget picks the next one by
 * wrapMode. A bomb effect swaps in a short two-point path at triple speed, then UpdatePathPoints
 * restores the backup. Movement pauses while the VisionAgent has a target or is waiting, during a
 * dialog, and outside the game screen.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LocalPathFollower : MonoBehaviour
{
	public Transform PathPointsParent;

	public WrapType wrapMode;

	List<Vector3> pathPoints = new List<Vector3>();
	List<Vector3> _pathPoints = new List<Vector3>();

	float speed = 3.0f;

	float speedFactor = 1.0f;

	public bool Rotating, Moving;

	public float rotateSpeed = 20.0f;

	int targetPointID = 0;

	int lastTargetPointID = 0;

	/// <summary>
	/// 0 walks forward through the points and 1 walks backward, used only in PING_PONG mode.
	/// </summary>
	int channel = 0;

	private Vector3 target;

	public float Speed {
		get{ return speed; }
		set{ speed = value; }
	}

	VisionAgent visionAgent;

	void Awake () 
	{

	}
	
	// Use this for initialization
	void Start () 
	{
		List<Transform> children = new List<Transform> (PathPointsParent.GetComponentsInChildren<Transform> ());
		for (int i = 0; i < children.Count; i++) {
			if (children [i] != PathPointsParent) {
				_pathPoints.Add (children [i].position);

				// With a single point (the parent entry plus one child), the point is stored and
				// no line is drawn.
				if (children.Count < 3)
					break;

				// With three or more points each one links to the next, and the last links back to
				// children[1], the first entry after the parent. With exactly two points a single
				// line joins them.
				if (children.Count > 3) {
					if (i < children.Count - 1) {
						DrawPath (children [i].gameObject, children [i + 1].position);
					} else {
						DrawPath(children[i].gameObject, children[1].position);
					}
				} else {
					if (i == 1)
						DrawPath (children [1].gameObject, children [2].position);
				}
			}
		}
	

		UpdatePathPoints ();


		visionAgent = GetComponent<VisionAgent> ();
		target = pathPoints [targetPointID];	
	}

	void DrawPath (GameObject startPoint, Vector3 finalPoint)
	{
		startPoint.layer = 13;
		LineRenderer lr = startPoint.gameObject.AddComponent<LineRenderer> ();
		lr.material = new Material(Shader.Find("Particles/Additive"));
		lr.SetColors (Color.blue, Color.red);
		lr.SetWidth (0.2f, 0.2f);
		lr.SetVertexCount (2);

		lr.SetPosition (0, startPoint.transform.position);
		lr.SetPosition (1, finalPoint);

	}
	void Update ()
	{
		if (visionAgent) {
			if  (visionAgent.Target) {
				return;
			}			
			
			if (visionAgent.Waiting || visionAgent.WaitingEnemy) {
				return;
			}
		}

		if (TutorialManager.isDialog)
			return;
			

		if (GamePlayManager.InGameScreen == InGameScreens.Game) {

			// Vector3.zero means "no target" here and in LookAt alike.
			if (target != Vector3.zero) {
				// Distance on the horizontal plane only, because the target's height is replaced
				// by the object's own.
				float dist = Vector3.Distance (transform.position, new Vector3 (target.x, transform.position.y, target.z));

			

				if (dist < 0.1f) {
					SwitchTarget ();
				} 

				// Translation is along the object's own forward axis, so LookAt does the steering.
				// While Rotating, it stands still until it faces within 5 degrees of the target.
				if (!Rotating) {
					transform.Translate (Vector3.forward * Time.deltaTime * speed * speedFactor);
				
					

				} else {
					Vector3 diff = new Vector3(target.x, transform.position.y, target.z) - transform.position;
					Vector3 fwd = transform.forward;
					float angle = Vector3.Angle(diff, fwd);
					if (angle < 5.0f)  {
						if (GetComponent<EnemyBehavoiur>()) {
							GetComponent<EnemyBehavoiur>().Rotating = false;
						}
						Rotating = false;	
					}
				}

			}
		}
		
		LookAt(target);
	}

	void LookAt (Vector3 _target)
	{

		if (_target == Vector3.zero)
			return;

		Vector3 locTarget = new Vector3(_target.x, 0.0f, _target.z);
		Vector3 relativePos = locTarget - transform.position;
		if (relativePos != Vector3.zero)
		{
			Quaternion rotation = Quaternion.LookRotation(relativePos);
			// Keeps the current x and z components of the local rotation, takes y and w from the
			// look rotation, and lerps toward that at rotateSpeed scaled by frame time.
			Quaternion rotTo = new Quaternion(transform.localRotation.x, rotation.y, transform.localRotation.z, rotation.w);
			transform.localRotation = Quaternion.Lerp(transform.localRotation, rotTo, Time.deltaTime * rotateSpeed);
		}
	}


	void SwitchTarget ()
	{
		switch(wrapMode)
		{
			// ONCE stops at the last point, and later calls keep returning it.
			case WrapType.ONCE: {
				if(targetPointID < pathPoints.Count - 1)
					targetPointID++;
				break;
			}
			case WrapType.LOOP:	{
				if(targetPointID < pathPoints.Count - 1)
					targetPointID++;
				else 
					targetPointID = 0;
				break;
			}
			// On reaching an end, PING_PONG flips channel without moving, so each end is targeted
			// twice. With 3 points the targets go 0,1,2,2,1,0,0,1.
			case WrapType.PING_PONG: {
				if(channel == 0)
				{
					if(targetPointID < pathPoints.Count - 1)
						targetPointID++;
					else
						channel = 1;
				} else {
					if(targetPointID > 0)
						targetPointID--;
					else
						channel = 0;
				}
				break;
			}
		}
		target = pathPoints[targetPointID];

		
		// Turrets never enter the turn-in-place state. Other enemies stop translating until Update
		// sees them facing the new target.
		if (GetComponent<EnemyBehavoiur>()) {
			if (GetComponent<EnemyBehavoiur>().EnemyType != Enemies.Turret) {
				GetComponent<EnemyBehavoiur>().Rotating = true;
				Rotating = true;			
			} 
			
		}
	}

	void OnDrawGizmos () 
	{
		if(pathPoints == null)
			return;

		Gizmos.color = Color.blue;
		for(int i = 0; i < pathPoints.Count; i++)
		{
			// The closing segment back to the first point is drawn only in LOOP mode, matching the
			// wrap in SwitchTarget.
			if(i < pathPoints.Count - 1)
				Gizmos.DrawLine(pathPoints[i], pathPoints[i+1]);
			else if(wrapMode == WrapType.LOOP)
				Gizmos.DrawLine(pathPoints[0], pathPoints[pathPoints.Count-1]);
			Gizmos.DrawWireSphere(pathPoints[i], 1.0f);
		}
	}

	void UpdatePathPoints()
	{
		pathPoints.Clear();
		foreach (Vector3 pos in _pathPoints) {
			pathPoints.Add(pos);
		}

		// Restores the index saved by BaconBombEffect (0 if no bomb has run) and normal speed.
		targetPointID = lastTargetPointID;
		speedFactor = 1.0f;
	}

	void BaconBombAttack (float timer) 
	{
		StartCoroutine (BaconBombEffect (timer));
	}

	IEnumerator BaconBombEffect (float timer) 
	{
		// Waits for any turn in progress to finish before it replaces the path.
		while (Rotating)
			yield return null;

		GetComponent<EnemyBehavoiur>().UnderBombeffect = true;
		Vector3 prevPoint = pathPoints [targetPointID];
		Vector3 currentPos = transform.position;	
		pathPoints.Clear ();

		pathPoints.Add (transform.position);				
		
		// If the previous target is at least 2 units away, the escape point is 2 units ahead;
		// otherwise it is 2 units behind.
		if (Vector3.Distance(prevPoint, currentPos) >= 2.0f) {
			pathPoints.Add (transform.position + (transform.TransformDirection (Vector3.forward) * 2.0f));
		} else {
			pathPoints.Add (transform.position - (transform.TransformDirection (Vector3.forward) * 2.0f));
		}


		speedFactor = 3.0f;

		// Resume index for the restore: a target of 3 gives 2, and a target of 0 gives 1.
		lastTargetPointID = Mathf.Abs (targetPointID - 1);
		targetPointID = 0;
		// With two points and index 0, ONCE and LOOP advance to the escape point at index 1.
		SwitchTarget ();
		// Counted down by frame time, so the effect lasts about timer seconds after the path swap.
		while (timer > 0.0f) {
			timer -= Time.deltaTime;
			yield return null;		
		}		
		
		GetComponent<EnemyBehavoiur>().UnderBombeffect = false;
		UpdatePathPoints ();
	}

	public void SetLastPathPoint ()
	{
		// Acts only when the working path has exactly two points, such as the short path set
		// during the bomb effect.
		if (pathPoints.Count == 2) {
			SwitchTarget ();
		}
		
	}
}
