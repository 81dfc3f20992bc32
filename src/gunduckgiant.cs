using UnityEngine;

/// <summary>
/// Fires every 151 fixed steps while the player is within 700 units; it has no hit handling.
/// </summary>
public class gunduckgiant : MonoBehaviour {
	public GameObject missile;

	public GameObject player;

	private int count;

	// Use this for initialization
	private void Start () {
		// Starting at 151 makes the first shot fire immediately once in range.
		count = 151;
	}

	// Update is called once per frame
	private void Update () {
	}

	private void FixedUpdate () {
		if (player != null && Vector3.Distance(transform.position, player.transform.position) < 700f) {
			count++;
			if (count > 150) {
				Instantiate(missile, transform.position, transform.rotation);
				count = 0;
			}
		}
	}
}
