/*
 * Slides along local X by xspeed per physics step and reverses every 151 steps.
 */
using UnityEngine;

public class movegun : MonoBehaviour {
	private int count;

	public float xspeed;

	private void Start () {	}

	private void FixedUpdate () {
		count++;
		transform.Translate(xspeed, 0f, 0f);
		if (count > 150) {
			count = 0;
			xspeed = -xspeed;
		}
	}
}
