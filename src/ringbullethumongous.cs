using UnityEngine;

/// <summary>
/// A growing ring that lives at most 1001 fixed steps.
/// </summary>
public class ringbullethumongous : MonoBehaviour {
	public float xspeed;

	public float yspeed;

	public float zspeed;

	private int count;

	private void OnTriggerEnter(Collider other) {
		if (other.tag == "killer") {
			Destroy(base.gameObject);
		}
	}

	// Use this for initialization
	private void Start () {	}

	private void FixedUpdate () {
		count++;
		if (count > 1000) {
			Destroy(base.gameObject);
		}
		base.transform.Translate(xspeed, yspeed, zspeed);
		// Scale grows 0.2% per step, about 7.4x after 1000 steps.
		base.gameObject.transform.localScale = new Vector3(base.gameObject.transform.localScale.x * 1.002f, base.gameObject.transform.localScale.y * 1.002f, base.gameObject.transform.localScale.z * 1.002f);
		base.gameObject.transform.Rotate(0f, 0f, 0.2f);
	}
}
