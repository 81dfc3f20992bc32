/*
 * Scrolls the object upward one world unit every physics step, with no stopping point, so its
 * speed follows the physics rate.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class scrollcredits : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}

    void FixedUpdate() {
        transform.position = new Vector3(
                transform.position.x,
                transform.position.y + 1,
                transform.position.z);
    }

    void Update () {
        


	}
}
