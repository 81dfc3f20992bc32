using UnityEngine;

/// <summary>
/// Fires every 11 fixed steps while the player is within 500 units.
/// </summary>
public class laserbullets : MonoBehaviour {
	public GameObject missile;

	public GameObject player;

	private int count;

	// Use this for initialization
	private void Start () {
		count = 151;
	}

	// Update is called once per frame
	private void Update () {
	}

	private void FixedUpdate () {
		if (player != null && Vector3.Distance(transform.position, player.transform.position) < 500f) {
			count++;
			// With a threshold of 10, shots come every 11 steps; count starts at 151 so the first
			// one is immediate.
			if (count > 10) {
				Instantiate(missile, transform.position, transform.rotation);
				count = 0;
			}
		}
	}
}
