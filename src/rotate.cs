using UnityEngine;

/// <summary>
/// Spins about the local Z axis by speed degrees per fixed step.
/// </summary>
public class rotate : MonoBehaviour {
	public float speed;

	// Use this for initialization
	private void Start () {	}

	private void FixedUpdate () {
		gameObject.transform.Rotate(0f, 0f, speed);
	}
}
