/*
 * Makes the sprite pulse between half opacity and fully clear, stepping alpha by 0.01 each physics
 * step; the darkening flag picks the direction and flips at each end.
 */
using UnityEngine;

public class ghost : MonoBehaviour {
	private int count;

	private bool darkening;

	// Use this for initialization
	private void Start () {
		SpriteRenderer sprite = gameObject.GetComponent<SpriteRenderer>();
		Color color = sprite.color;
		color.a = 0.5f;
		sprite.color = color;
	}

	private void FixedUpdate () {
		if (darkening) {
			SpriteRenderer sprite = gameObject.GetComponent<SpriteRenderer>();
			Color color = sprite.color;
			color.a -= 0.01f;
			if (color.a <= 0f) {
				darkening = false;
			}
			sprite.color = color;
		}
		// This is a second if, not an else, so the step that ends darkening also raises alpha by
		// 0.01 at once.
		if (!darkening) {
			SpriteRenderer sprite = gameObject.GetComponent<SpriteRenderer>();
			Color color = sprite.color;
			color.a += 0.01f;
			if (color.a >= 0.5f) {
				darkening = true;
			}
			sprite.color = color;
		}
	}
}
