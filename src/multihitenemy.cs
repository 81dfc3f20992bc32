/*
 * Loses one hit per bullet entering its trigger and explodes when hits drops below 1; with hits 3,
 * the third bullet kills it.
 */
using UnityEngine;

public class multihitenemy : MonoBehaviour {
	public GameObject splosion;

	public int hits;

	private void OnTriggerEnter(Collider other) {
		if (other.tag == "bullet") {
			hits--;
			Destroy(other.gameObject);
			if (hits < 1) {
				Instantiate(splosion, transform.position, transform.rotation);
				Destroy(gameObject);
			}
		}
	}

	private void Start () {

	}

	private void Update () {	}
}
