/*
 * Swings the object about its local X axis by speed degrees each physics step and reverses after
 * the count passes distance; a bullet hit blows up both the bullet and the object.
 */
using UnityEngine;

public class lasermove : MonoBehaviour {
	private int count;

	public float speed;

	public int distance;

	public GameObject splosion;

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

	// Use this for initialization
	private void Start () {	}

	private void FixedUpdate () {
		// With speed 1 and distance 30, each sweep spans 31 steps, which is 31 degrees.
		transform.Rotate(speed, 0f, 0f);
		count++;
		if (count > distance) {
			count = 0;
			speed = -speed;
		}
	}
}
