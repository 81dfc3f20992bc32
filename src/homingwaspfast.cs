/*
 * Chases the player within 500 units at speed 50 while its X velocity is forced to -10, and
 * removes itself, with no splosion, once beyond that range. A bullet or the player touching it
 * sets off a splosion.
 */
using UnityEngine;

public class homingwaspfast : MonoBehaviour {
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
		if (player != null) {
			if (Vector3.Distance(transform.position, player.transform.position) < 500f) {
				Vector3 relativePos = player.transform.position - transform.position;
				transform.rotation = Quaternion.LookRotation(relativePos);
				GetComponent<Rigidbody>().velocity = transform.forward * 50f;
				// Only the Y and Z parts of the aimed velocity are kept; X is replaced, so motion
				// along X stays constant wherever the player is.
				GetComponent<Rigidbody>().velocity = new Vector3(-10f, GetComponent<Rigidbody>().velocity.y, GetComponent<Rigidbody>().velocity.z);
				return;
			}
			Destroy(gameObject);
		}
	}
}
