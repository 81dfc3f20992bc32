/*
 * Every 151 physics steps while the player is within 300 units, spawns the missile and hands it
 * this player, so the prefab must carry homingwaspfast.
 */
using UnityEngine;

public class shootwasp : MonoBehaviour {
	public GameObject missile;

	public GameObject player;

	private int count;

	// Use this for initialization
	private void Start () {
		count = 151;
	}

	// Update is called once per frame
	private void Update () {}

	private void FixedUpdate () {
		if (player != null && Vector3.Distance(transform.position, player.transform.position) < 300f) {
			count++;
			if (count > 150) {
				Instantiate(missile, transform.position, transform.rotation).GetComponent<homingwaspfast>().player = player;
				count = 0;
			}
		}
	}
}
