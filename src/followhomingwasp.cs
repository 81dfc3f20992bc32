using UnityEngine;

/// <summary>
/// Moves in the Y/Z plane toward the player, locks its X to the player's X once they line up, and
/// stops for good at the endpoint.
/// </summary>
public class followhomingwasp : MonoBehaviour {
	public GameObject player;

	public GameObject endpoint;

	public float speed;

	private bool following;

	private bool activated;

	// Use this for initialization
	private void Start () {
		following = false;
	}

	/// <summary>
	/// Bullets that touch this enemy are absorbed and destroyed; it has no death handling of its
	/// own.
	/// </summary>
	private void OnTriggerEnter(Collider other) {
		if (other.tag == "bullet") {
			Destroy(other.gameObject);
		}
	}

	private void OnTriggerStay(Collider other) {
		if (other.tag == "bullet") {
			Destroy(other.gameObject);
		}
	}

	private void FixedUpdate () {
		// Vector2 holds (z, y) in that order, so direction.x is the Z offset and the velocity
		// below maps it back onto Z.
		Vector2 direction = new Vector2(gameObject.transform.position.z - player.gameObject.transform.position.z, gameObject.transform.position.y - player.gameObject.transform.position.y);
		direction.Normalize();
		GetComponent<Rigidbody>().velocity = new Vector3(0f, -direction.y * speed, -direction.x * speed);
		if (following) {
			transform.position = new Vector3(player.transform.position.x, transform.position.y, transform.position.z);
			// Within half a unit of the endpoint in X, following ends; activated keeps the check
			// below from restarting it, and speed 0 halts the chase.
			if (transform.position.x < endpoint.transform.position.x + 0.5 && transform.position.x > endpoint.transform.position.x - 0.5) {
				following = false;
				activated = true;
				speed = 0f;
			}
		}
		// Starts following once the player is within half a unit in X.
		if (!following && !activated && player.transform.position.x < transform.position.x + 0.5 && player.transform.position.x > transform.position.x - 0.5) {
			following = true;
		}
	}
}
