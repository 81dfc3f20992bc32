/*
 * Drives the rigidbody back and forth with X and Y speeds that reverse after their counts pass
 * their distances, and explodes with a splosion when a bullet touches its trigger.
 */
using UnityEngine;

public class wasp : MonoBehaviour {
	public GameObject splosion;

	public float xspeed;

	public float yspeed;

	public int xdistance;

	public int ydistance;

	private int xcount;

	private int ycount;

	// Use this for initialization
	private void Start () {	}

	private void OnTriggerEnter(Collider other) {
		if (other.tag == "bullet") {
			Instantiate(splosion, transform.position, transform.rotation);
			Destroy(other.gameObject);
			Destroy(gameObject);
		}
	}

	private void OnTriggerStay(Collider other) {
		if (other.tag == "bullet") {
			Instantiate(splosion, transform.position, transform.rotation);
			Destroy(other.gameObject);
			Destroy(gameObject);
		}
	}

	private void FixedUpdate () {
		xcount++;
		ycount++;
		if (xcount > xdistance) {
			xspeed = -xspeed;
			xcount = 0;
		}
		if (ycount > ydistance) {
			yspeed = -yspeed;
			ycount = 0;
		}
		// X speed scales the X and Z parts of forward and Y speed scales the Y part of up, so the
		// path follows the object's facing.
		GetComponent<Rigidbody>().velocity = new Vector3(transform.forward.x * xspeed, transform.up.y * yspeed, transform.forward.z * xspeed);
	}
}
