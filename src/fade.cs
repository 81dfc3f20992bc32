using UnityEngine;

/// <summary>
/// Looks up a Texture2D component when none is assigned; Texture2D is not a Component type, so
/// the look-up finds nothing.
/// </summary>
public class fade : MonoBehaviour {
	public Texture2D tex;

	// Use this for initialization
	private void Start () {
		if (tex == null) tex = gameObject.GetComponent<Texture2D>();
	}

	private void FixedUpdate () {}

	// Update is called once per frame
	private void Update () {}
}
