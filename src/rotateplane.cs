using UnityEngine;

public class rotateplane : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	void FixedUpdate () {

        // Spins 0.1 degrees about each local axis every fixed step.
        gameObject.transform.Rotate(new Vector3(0.1f, 0.1f, 0.1f));
    }
}
