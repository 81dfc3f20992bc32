using UnityEngine;

public class evenfaster : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	void FixedUpdate () {
        // Moves 10 along local x every fixed step.
        transform.Translate(10f, 0f, 0f);
	}
}
