/*
 * Keeps the object 100 units ahead of the player along world x, matching its height and depth
 * every physics step.
 */
using UnityEngine;

public class target : MonoBehaviour {

    public GameObject player;

    // Use this for initialization
    void Start () {
		
	}
	
	void FixedUpdate () {
        gameObject.transform.position = new Vector3(player.transform.position.x + 100f, player.transform.position.y, player.transform.position.z);
	}
}
