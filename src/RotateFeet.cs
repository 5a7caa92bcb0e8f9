/*
 * Copies rotateTo's rotation onto this object once at start, only if the object is active.
 */
using UnityEngine;

public class RotateFeet : MonoBehaviour {

    public Transform rotateTo;

	// Use this for initialization
	void Start () {
        RotateGameobject();
	}
	
	void RotateGameobject()
    {
        if (gameObject.activeSelf)
        {
            transform.rotation = rotateTo.rotation;
        }
        
    }
}
