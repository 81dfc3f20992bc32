/*
 * Moves 1.6 units per physics step along its facing by setting the position directly, and on
 * touching a killer-tagged trigger it spawns a splosion and removes itself.
 */
using UnityEngine;

public class missile : MonoBehaviour {
	private float speed;

	public GameObject splosion;
	private void OnTriggerEnter(Collider other) {
		if (other.tag == "killer") {
			Instantiate(splosion, transform.position, transform.rotation);
			Destroy(gameObject);
		}
	}

	// Use this for initialization
	private void Start () {
		speed = 1.6f;
	}

	private void FixedUpdate () {
		transform.position = new Vector3(transform.position.x + transform.forward.x * speed, transform.position.y + transform.forward.y * speed, transform.position.z + transform.forward.z * speed);
	}
}
