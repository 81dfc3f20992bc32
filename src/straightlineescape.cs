using UnityEngine;

public class straightlineescape : MonoBehaviour {

    // Use this for initialization
    void Start () {
		
	}
	
	void FixedUpdate () {
        // Moves 1 along local x every fixed step, so it follows its rotation.
        transform.Translate(1f, 0f, 0f);
	}
}
