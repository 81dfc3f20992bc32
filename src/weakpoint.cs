using System;
using UnityEngine;

/// <summary>
/// Takes 126 hits to destroy, fading from green toward red as energy falls.
/// </summary>
public class weakpoint : MonoBehaviour {
	private float energy;

	public GameObject splosion;
	private void OnTriggerEnter(Collider other) {
		if (other.tag == "bullet") {
			// Starting at 1 and losing 0.008 per hit, energy first goes below 0 on hit 126. It is
			// kept to thousandths, since float steps of 0.008 would go below 0 on hit 125.
			energy = (float)Math.Round(energy - 0.008f, 3);
			Destroy(other.gameObject);
			// Red climbs from 0 to 2 and is clamped in display, while green falls from 1.3 to 0.3.
			gameObject.GetComponent<Renderer>().material.SetColor(
				"_Color", new Color((1f - energy) * 2f, energy + 0.3f, 0f));
			if (energy < 0f) {
				Instantiate(splosion, transform.position, transform.rotation);
				Destroy(gameObject);
			}
		}
	}

	// Use this for initialization
	private void Start () {
		energy = 1f;
		gameObject.GetComponent<Renderer>().material.SetColor(
			"_Color", new Color((1f - energy) * 2f, energy + 0.3f, 0f));
	}

	// Update is called once per frame
	private void Update () {}
}
