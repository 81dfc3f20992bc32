/*
 * Keeps the object 70 units ahead of the player along world x, matching its height and depth every
 * physics step.
 */
using UnityEngine;

public class target2 : MonoBehaviour {

    public GameObject player;

    // Use this for initialization
    void Start () {
		
	}
	
	void FixedUpdate () {
        gameObject.transform.position = new Vector3(player.transform.position.x + 70f, player.transform.position.y, player.transform.position.z);
    }
}
