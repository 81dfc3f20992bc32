using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Random = UnityEngine.Random;
using UnityEngine.SceneManagement;

/// <summary>
/// Looks up a Texture2D component, which is not a Component type, so tex is always null afterwards.
/// </summary>
public class fade : MonoBehaviour {
	public Texture2D tex;

	// Use this for initialization
	private void Start () {
		tex = gameObject.GetComponent<Texture2D>();
	}

	private void FixedUpdate () {}

	// Update is called once per frame
	private void Update () {}
}
