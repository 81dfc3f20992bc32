/*
 * Fires the missile prefab from its own pose while the player is within 250 units, and is
 * destroyed with a splosion when a bullet hits it.
 */
using UnityEngine;

public class gun : MonoBehaviour {
	public GameObject player;

	public GameObject splosion;

	public GameObject missile;

	private int count;

	// Use this for initialization
	private void Start () {
		// Starting at 151 makes the first in-range step fire at once; after that, shots come 151
		// steps apart, and the count pauses while out of range.
		count = 151;
	}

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
		if (player != null && Vector3.Distance(transform.position, player.transform.position) < 250f) {
			count++;
			if (count > 150) {
				Instantiate(missile, transform.position, transform.rotation);
				count = 0;
			}
		}
	}
}
