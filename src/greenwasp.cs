/*
 * Turns to face the player each physics step and flies at them at speed 200. When a bullet or the
 * player touches its trigger, it spawns the splosion prefab and removes itself, and a bullet is
 * destroyed too.
 */
using UnityEngine;

public class greenwasp : MonoBehaviour {
	public GameObject splosion;

	public GameObject player;

	private void OnTriggerEnter(Collider other) {
		if (other.tag == "bullet") {
			Instantiate(splosion, transform.position, transform.rotation);
			Destroy(other.gameObject);
			Destroy(gameObject);
		}
		if (other.tag == "Player") {
			Instantiate(splosion, transform.position, transform.rotation);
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
		// With no player assigned, the velocity is left as it was.
		if (player != null) {
			Vector3 relativePos = player.transform.position - transform.position;
			transform.rotation = Quaternion.LookRotation(relativePos);
			GetComponent<Rigidbody>().velocity = transform.forward * 200f;
		}
	}
}
