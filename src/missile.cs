using UnityEngine;

/// <summary>
/// Flies straight along its forward at 1.6 units per fixed step and explodes on a "killer" trigger.
/// </summary>
public class missile : MonoBehaviour {
	private float speed;

	public GameObject splosion;
	private void OnTriggerEnter(Collider other) {
		if (other.tag == "killer") {
			Instantiate(splosion, base.transform.position, base.transform.rotation);
			Destroy(base.gameObject);
		}
	}

	// Use this for initialization
	private void Start () {
		speed = 1.6f;
	}

	private void FixedUpdate () {
		// Moving by setting position skips physics, so only the trigger reacts to hits.
		base.transform.position = new Vector3(base.transform.position.x + base.transform.forward.x * speed, base.transform.position.y + base.transform.forward.y * speed, base.transform.position.z + base.transform.forward.z * speed);
	}
}
