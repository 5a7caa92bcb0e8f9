/*
 * Gives a Unity agent its sight and its entry into battle. Each frame it either keeps or drops its
 * current target, or scans a sphere for toViewMask colliders that no levelMask geometry blocks.
 * Objects not tagged Player then engage the first visible object if it lies straight ahead and
 * close to a world axis. Engaging happens either at once or by sending the object SetTarget and
 * waiting for it to come in range. Enemies also poll every 0.2 s for a blocking enemy ahead. The
 * waiting, ignoring and waitingEnemy flags freeze Update for any agent, and checkRange freezes it
 * for enemies.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class VisionAgent : MonoBehaviour {

	float visionRange;
	public LayerMask toViewMask;
	public LayerMask levelMask;

	Battle_Agent battle_Agent;
	Transform myTransform;
	Transform target;
	bool checkRange;
	bool ignoring;
	bool waiting;
	bool waitingEnemy;

	List <Transform> visibleObjects = new List <Transform> ();

	public float VisionRange {

		get { return visionRange; }
		set { visionRange = value; }
	}

	public bool CheckRange {

		get { return checkRange; }
		set { checkRange = value; }
	}

	public bool Ignoring {

		get { return ignoring; }
		set { ignoring = value; }
	}

	public bool Waiting {

		get { return waiting; }
		set { waiting = value; }
	}

	public bool WaitingEnemy {

		get { return waitingEnemy; }
		set { waitingEnemy = value; }
	}

	/// <summary>
	/// For a Player-tagged target, unless this object is named one of the four listed names, the
	/// getter returns null while that player's usingThugMask is set, and it marks achievement slot
	/// 47. The stored field itself is left unchanged.
	/// </summary>
	public Transform Target {

		get { 
			if (target){
				if (target.tag == "Player") {

					if (gameObject.name != "Dog1" && gameObject.name != "Dog2" && gameObject.name != "Torreta1" && gameObject.name != "Torreta2") {

						if (target.GetComponent<AgentABehaviour> ().usingThugMask) {
							GameManager.AA.Achievements [47] = true;
							return null;
						}

					}
					return target;
				}
				return target; 
			}
			return target;
		}

		set { target = value; }
	}

	public List <Transform> VisibleObjects {

		get { return visibleObjects; }
		set { visibleObjects = value; }
	}

	void Awake () 
	{
		myTransform = transform;
	}

	void Start () 
	{
		battle_Agent = GetComponent <Battle_Agent>();
		// Only Player objects get a range here; other objects keep whatever VisionRange assigned,
		// or 0.
		if (gameObject.tag == "Player")
			visionRange = 10;
		if (gameObject.tag == "Enemy") {
			InvokeRepeating ("EnemyInFront", 0, 0.2f);
		}
			
	}

	void Update () 
	{
		// These returns come before Clear, so visibleObjects keeps last frame's contents while the
		// agent is paused.
		if (waiting || ignoring || waitingEnemy)
			return;

		if (gameObject.tag == "Enemy" && checkRange)
			return;		

		if (gameObject.tag == "Enemy" && GetComponent<EnemyBehavoiur> ().UnderBombeffect) {
			return;
		}

		if (gameObject.tag == "Enemy" && ThrowingProjectile.ThrowingBomb) {
			return;
		}

		if (gameObject.tag == "Enemy" && GetComponent<EnemyBehavoiur> ().Health <= 0) {
			return;
		}

		// This clear runs before the Tactic check, so the list is empty on the Tactic screen.
		visibleObjects.Clear ();

		if (GamePlayManager.InGameScreen == InGameScreens.Tactic)
			return;

		if (target) {
			// The distance ignores height. The extra 0.6 on the drop test means a target found at
			// the sphere's edge is not lost on the next frame.
			float distance = Vector3.Distance( myTransform.position, new Vector3 ( target.position.x, myTransform.position.y, target.position.z ) );
			if (target.gameObject.layer == LayerMask.NameToLayer("Default"))
			{
				target = null;
				Debug.Log ("Player is died");
			}
			else if (distance > visionRange + 0.6f)
			{
				target = null;
				Debug.Log ("Player is out of range");
			}
		}
		else {					
			// The scan runs only while no target is held, so visibleObjects stays empty during a
			// fight.
			Collider [] inView = Physics.OverlapSphere (myTransform.position, visionRange, toViewMask);

			for (int i = 0; i < inView.Length; i++)
            {
                // The sight line runs to each collider's transform origin. The order follows
                // OverlapSphere, and only element 0 is used below.
                if (!Physics.Linecast (transform.position, inView[i].transform.position, levelMask ))
                {
                        visibleObjects.Add(inView[i].transform);
				}
			}

		}	

		if (gameObject.tag == "Player")
			return;

		if (visibleObjects.Count > 0 && !GetComponent<LocalPathFollower>().Rotating) {
			if ( visibleObjects [0].GetComponent<AgentABehaviour>()) {

				// A masked player blocks engagement for this frame.
				if (visibleObjects [0].GetComponent<AgentABehaviour>().usingThugMask)
					return;
				
			}

			// Example: a flat offset of (3,0,3) gives axis angles 45, 45, 135, 135, so ValidXZPos
			// is 45 and the object is rejected. An offset of (0,0,4) gives 0 and passes if it also
			// lies within 10° of forward.
			if (Vector3.Angle (new Vector3 (visibleObjects [0].position.x, myTransform.position.y, visibleObjects [0].position.z) - myTransform.position, myTransform.forward) < 10f && ValidXZPos (visibleObjects [0]) < 5f) {

				// With no weapon selected (-1), the agent engages at once. Otherwise it engages
				// only if the seen agent already has a target. If not, it sets checkRange, which
				// stops Update for enemies, and asks that agent to target it.
				if (GetComponent<SelectWeaponToAttack_CircularButtonList> ().ActualSelected == -1) {
					target = visibleObjects [0];
					battle_Agent.OnBattleEnter ();
					target.SendMessage ("SetTarget", myTransform, SendMessageOptions.DontRequireReceiver);
					GetComponent<LocalPathFollower>().SetLastPathPoint();
				} else {
					if ( visibleObjects [0].GetComponent<AgentABehaviour> ().Target) {
						target = visibleObjects [0];
						battle_Agent.OnBattleEnter ();
						GetComponent<LocalPathFollower>().SetLastPathPoint();
					} else {
						checkRange = true;
						visibleObjects [0].SendMessage ("SetTarget", myTransform, SendMessageOptions.DontRequireReceiver);
					}
				}
			}
		}

	}

	void EnemyInFront()
	{
		if (GetComponent<LocalPathFollower> ().Rotating)
			return;
		
		// This is cleared on every tick and set again only while the way is blocked.
		waitingEnemy = false;
		Vector3 fwd = transform.TransformDirection(Vector3.forward);
		RaycastHit hit;
		if (Physics.Raycast (transform.position, fwd, out hit, 2f, LayerMask.GetMask ("Enemy"))) {
			// If the enemy ahead faces this one, this agent waits only when the other is faster.
			// If it faces elsewhere, this agent always waits. Polling then restarts after a 2 s
			// delay.
			if (TargetLookingMe (hit.transform)) {

				if (hit.transform.GetComponent<LocalPathFollower> ().Speed > gameObject.GetComponent<LocalPathFollower> ().Speed) {
					waitingEnemy = true;
					CancelInvoke ("EnemyInFront");
					InvokeRepeating ("EnemyInFront", 2, 0.2f);
				}

			}
			else
			{
				waitingEnemy = true;
				CancelInvoke ("EnemyInFront");
				InvokeRepeating ("EnemyInFront", 2, 0.2f);
			}
		}
	}

	public bool LookingToTarget(Transform _target, float _distance)
	{
		Vector3 fwd = transform.TransformDirection(Vector3.forward);
		if (Physics.Raycast (transform.position, fwd, _distance, LayerMask.GetMask ("Enemy")))
			return true;
		
		return false;
	}

	/// <summary>
	/// The test is true when the other's back vector points along the flat line from this agent to
	/// it, within 15°, meaning it faces this agent.
	/// </summary>
	public bool TargetLookingMe(Transform _target)
	{
		
		Vector3 toTarget = new Vector3 (_target.position.x, myTransform.position.y, _target.position.z) - myTransform.position;
		Vector3 targetForward = _target.TransformDirection(Vector3.back);
		float targetAngle = Vector3.Angle (toTarget, targetForward);
		if (targetAngle < 15f)
			return true;

		return false;
	}

	/// <summary>
	/// Returns the angles between the flat offset and +X, +Z, -X and -Z, as x, y, z and w, each
	/// from 0 to 180.
	/// </summary>
	public Vector4 CheckAngless(Transform _target)
	{
		Vector3 toTarget = new Vector3 (_target.position.x, 0, _target.position.z) - 
							new Vector3 (myTransform.position.x, 0, myTransform.position.z);
		Vector3 toTarget_Vector3R = new Vector3 (1, 0, 0);
		float toTarget_angle_R = Vector3.Angle (toTarget, toTarget_Vector3R);

		Vector3 toTarget_Vector3U = new Vector3 (0, 0, 1);
		float toTarget_angle_U = Vector3.Angle (toTarget, toTarget_Vector3U);

		Vector3 toTarget_Vector3L = new Vector3 (-1, 0, 0);
		float toTarget_angle_L = Vector3.Angle (toTarget, toTarget_Vector3L);

		Vector3 toTarget_Vector3D = new Vector3 (0, 0, -1);
		float toTarget_angle_D = Vector3. Angle (toTarget, toTarget_Vector3D);

		return new Vector4 (toTarget_angle_R, toTarget_angle_U, toTarget_angle_L, toTarget_angle_D);
	}

	/// <summary>
	/// Because the axes are 90° apart, the minimum lies from 0 to 45. The value 1000 starts above
	/// any possible angle.
	/// </summary>
	public float ValidXZPos(Transform _target)
	{
		Vector4 tempVector4 = CheckAngless (_target);
		float[] floatForSort = new float[] { tempVector4.w, tempVector4.x, tempVector4.y, tempVector4.z };
		float minFloat = 1000;
		for (int i = 0; i < floatForSort.Length; i++) {
			if (floatForSort [i] < minFloat)
				minFloat = floatForSort [i];
		}
		return minFloat;

	}

	void OnDrawGizmos()
	{
		if (Application.isPlaying) {
			// Drawn only in play mode, because battle_Agent is assigned in Start. Green means it
			// is this agent's turn.
			if (battle_Agent.MyTurn)
				Gizmos.color = Color.green;
			else
				Gizmos.color = Color.red;
			Gizmos.DrawWireSphere(myTransform.position, visionRange);

			Gizmos.color = Color.yellow;
			Vector3 forward = myTransform.TransformDirection(new Vector3(0, 0, visionRange));

			Gizmos.DrawRay(myTransform.position, forward);
		}
	}

	/// <summary>
	/// Replaces any current target unconditionally and stops a pending SetCheckRange wait.
	/// </summary>
	void SetNewPlayer(Transform _target)
	{
		StopAllCoroutines ();
		checkRange = false;
		ignoring = false;
		target = _target;
		battle_Agent.OnBattleEnter ();
	}

	public void SetPlayer (Transform _target) {
	
		// The call is ignored while a target is held.
		if (target)
			return;
		if (GetComponent<SelectWeaponToAttack_CircularButtonList> ().ActualSelected == -1) {
			Debug.Log("trigger");
			StopAllCoroutines ();
			waiting = false;
			checkRange = false;
			ignoring = false;
			target = _target;
			battle_Agent.OnBattleEnter ();
		}
		else {
			StartCoroutine (SetCheckRange (_target));
		}

	}
	
	/// <summary>
	/// Checked once per frame using full 3D distance. While the target is out of range, the
	/// LocalPathFollower is disabled. Once the target is within visionRange, the agent sends
	/// OnRange, takes the target, enters battle and clears checkRange.
	/// </summary>
	IEnumerator SetCheckRange (Transform _target)
	{
		checkRange = true;
		while (true) {
			float dist = Vector3.Distance(transform.position, _target.position);
			LocalPathFollower pathFollower = gameObject.GetComponent<LocalPathFollower>();
			if (dist > visionRange)
				pathFollower.enabled = false;
			else
			{
				_target.SendMessage ("OnRange", transform, SendMessageOptions.DontRequireReceiver);

				target = _target;
				battle_Agent.OnBattleEnter ();
				checkRange = false;
				break;
			}
			yield return null; 
		}
	}

	/// <summary>
	/// Takes the target directly and releases the checkRange pause.
	/// </summary>
	public void PlayerOnRange (Transform _target)
	{
		
		Debug.Log("PlayerOnRange");
		checkRange = false;
	
		target = _target;
		battle_Agent.OnBattleEnter ();
	}

	public void EnemyDied (GameObject enemy)
	{
		// Clears the target only when the object that died is the current target.
		if (enemy != null && target == enemy.transform)
		{
			target = null;
		}
	}


}
