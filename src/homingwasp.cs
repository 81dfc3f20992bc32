/*
 * Turns to face the player and chases them at speed 20 while within 250 units, and stops dead
 * outside that range. A bullet on its trigger destroys both the bullet and itself, with a
 * splosion.
 */
using UnityEngine;

public class homingwasp : MonoBehaviour {
	public GameObject splosion;

	public GameObject player;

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
		if (player != null) {
			if (Vector3.Distance(transform.position, player.transform.position) < 250f) {
				Vector3 relativePos = player.transform.position - transform.position;
				transform.rotation = Quaternion.LookRotation(relativePos);
				GetComponent<Rigidbody>().velocity = transform.forward * 20f;
				// The return skips the zeroing below, so velocity is cleared only out of range.
				return;
			}
			GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 0f);
		}
	}
}
