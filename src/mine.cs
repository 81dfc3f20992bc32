/*
 * When a bullet enters or stays in its trigger, it spawns a splosion and destroys the bullet, the
 * linked rock object and itself.
 */
using UnityEngine;

public class mine : MonoBehaviour {
	public GameObject splosion;

	public GameObject rock;

	// Use this for initialization
	private void Start () {	}

	private void OnTriggerEnter(Collider other) {
		if (other.tag == "bullet") {
			Instantiate(splosion, transform.position, transform.rotation);
			Destroy(other.gameObject);
			Destroy(rock);
			Destroy(gameObject);
		}
	}

	private void OnTriggerStay(Collider other) {
		if (other.tag == "bullet") {
			Instantiate(splosion, transform.position, transform.rotation);
			Destroy(other.gameObject);
			Destroy(rock);
			Destroy(gameObject);
		}
	}

	private void Update () {	}
}
