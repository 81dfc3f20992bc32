/*
 * Sets the rigidbody velocity each physics step from the forward and up axes scaled by two speeds,
 * and each speed reverses once its count exceeds its distance.
 */
using UnityEngine;

public class heliduck : MonoBehaviour {
	public float xspeed;

	public float yspeed;

	public int xdistance;

	public int ydistance;

	private int xcount;

	private int ycount;

	// Use this for initialization
	private void Start () {	}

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
		GetComponent<Rigidbody>().velocity = new Vector3(transform.forward.x * xspeed, transform.up.y * yspeed, transform.forward.z * xspeed);
	}
}
