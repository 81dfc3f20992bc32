using UnityEngine;

/// <summary>
/// Particle collisions are received and ignored.
/// </summary>
public class particlebeam : MonoBehaviour {
	private void OnParticleCollision(GameObject other) {
	}

	// Use this for initialization
	private void Start () {}

	// Update is called once per frame
	private void Update () {}
}
