using UnityEngine;

public class endscene : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	void FixedUpdate () {
        // Moves 0.01 along local x every fixed step.
        transform.Translate(0.01f, 0f, 0f);
	}
}
