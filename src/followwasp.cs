/*
 * Drives the rigidbody back and forth with axis speeds that reverse on step counts. Once the
 * player lines up in X, it pins its own X to the player's until it nears the endpoint's X, and
 * activated keeps that chase from starting again. Bullets that enter its trigger are destroyed and
 * leave it unharmed.
 */
using UnityEngine;

public class followwasp : MonoBehaviour {
	public GameObject player;

	public GameObject endpoint;

	public float xspeed;

	public float yspeed;

	public int xdistance;

	public int ydistance;

	private int xcount;

	private int ycount;

	private bool following;

	private bool activated;

	// Use this for initialization
	private void Start () {
		following = false;
	}

	private void OnTriggerEnter(Collider other) {
		if (other.tag == "bullet") {
			Destroy(other.gameObject);
		}
	}

	private void OnTriggerStay(Collider other) {
		if (other.tag == "bullet") {
			Destroy(other.gameObject);
		}
	}

	private void FixedUpdate () {
		xcount++;
		ycount++;
		// With xdistance 50, the X speed reverses every 51 steps.
		if (xcount > xdistance) {
			xspeed = -xspeed;
			xcount = 0;
		}
		if (ycount > ydistance) {
			yspeed = -yspeed;
			ycount = 0;
		}
		GetComponent<Rigidbody>().velocity = new Vector3(transform.forward.x * xspeed, transform.up.y * yspeed, transform.forward.z * xspeed);
		if (following) {
			transform.position = new Vector3(player.transform.position.x, transform.position.y, transform.position.z);
			if (transform.position.x < endpoint.transform.position.x + 0.5 && transform.position.x > endpoint.transform.position.x - 0.5) {
				following = false;
				activated = true;
			}
		}
		if (!following && !activated && player.transform.position.x < transform.position.x + 0.5 && player.transform.position.x > transform.position.x - 0.5) {
			following = true;
		}
	}
}
