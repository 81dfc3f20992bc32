/*
 * Drifts the object along all three local axes at 0.6 per physics step, and each axis reverses
 * after a step count taken from the start position.
 */
using UnityEngine;

public class minemove : MonoBehaviour {
	private int xcount;

	private int ycount;

	private int zcount;

	private float distancex;

	private float distancey;

	private float distancez;

	private float xspeed;

	private float yspeed;

	private float zspeed;

	// Use this for initialization
	private void Start () {
		xspeed = 0.6f;
		yspeed = 0.6f;
		zspeed = 0.6f;
		// Each limit is a position value modulo 100, made positive; an x of -234 gives 34, so X
		// reverses every 35 steps. The Y limit comes from z, and the Z limit from y.
		distancex = transform.position.x % 100f;
		distancey = transform.position.z % 100f;
		distancez = transform.position.y % 100f;
		if (distancex < 0f) {
			distancex = -distancex;
		}
		if (distancey < 0f) {
			distancey = -distancey;
		}
		if (distancez < 0f) {
			distancez = -distancez;
		}
	}

	private void FixedUpdate () {
		xcount++;
		ycount++;
		zcount++;
		transform.Translate(xspeed, yspeed, zspeed);
		if (xcount > distancex) {
			xspeed = -xspeed;
			xcount = 0;
		}
		if (ycount > distancey) {
			yspeed = -yspeed;
			ycount = 0;
		}
		if (zcount > distancez) {
			zspeed = -zspeed;
			zcount = 0;
		}
	}
}
