/*
 * Moves by fixed local offsets each physics step while growing 0.2% and spinning 0.2 degrees about
 * Z, and is destroyed on a killer trigger or after 1000 steps.
 */
using UnityEngine;

public class ringbullethumongous : MonoBehaviour {
	public float xspeed;

	public float yspeed;

	public float zspeed;

	private int count;

	private void OnTriggerEnter(Collider other) {
		if (other.tag == "killer") {
			Destroy(gameObject);
		}
	}

	// Use this for initialization
	private void Start () {	}

	private void FixedUpdate () {
		count++;
		// The destroy is deferred, so this step still moves it.
		if (count > 1000) {
			Destroy(gameObject);
		}
		transform.Translate(xspeed, yspeed, zspeed);
		gameObject.transform.localScale = new Vector3(gameObject.transform.localScale.x * 1.002f, gameObject.transform.localScale.y * 1.002f, gameObject.transform.localScale.z * 1.002f);
		gameObject.transform.Rotate(0f, 0f, 0.2f);
	}
}
