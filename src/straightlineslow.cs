/*
 * Moves the object half a world unit along world x every physics step.
 */
using UnityEngine;

public class straightlineslow : MonoBehaviour {

    // Use this for initialization
    void Start () {
		
	}
	
	void FixedUpdate () {
        transform.position = new Vector3(transform.position.x + 0.5f, transform.position.y, transform.position.z);
	}
}
