/*
 * Moves the object one world unit along world x every physics step.
 */
using UnityEngine;

public class straightline : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	void FixedUpdate () {
        transform.position = new Vector3(transform.position.x + 1, transform.position.y, transform.position.z);
	}
}
