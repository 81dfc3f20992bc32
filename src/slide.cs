/*
 * Slides along local Y by 10 per physics step and reverses direction every 101 steps.
 */
using UnityEngine;

public class slide : MonoBehaviour {
	private int count;

	private float speed;

	// Use this for initialization
	private void Start () {
		speed = 10f;
	}

	private void FixedUpdate () {
		count++;
		transform.Translate(0f, speed, 0f);
		if (count > 100) {
			count = 0;
			speed = -speed;
		}
	}
}
