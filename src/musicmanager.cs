/*
 * Keeps a music object alive across scene loads. On each active-scene change, it stops the audio
 * in scene 0 and plays the river clip in scene 2.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class musicmanager : MonoBehaviour {
	public static musicmanager mang;

	public AudioClip rivermusic;

	public AudioClip ruinsmusic;

	public AudioClip citymusic;

	public AudioClip factorymusic;

	// Use this for initialization
	private void Start () {
		if (mang == null) {
			// mang keeps the first instance that starts, and the handlers play through mang's
			// AudioSource.
			mang = this;
		}
		DontDestroyOnLoad(gameObject);
		SceneManager.activeSceneChanged += (from, to) => OnSceneWasChanged();
	}

	private void OnSceneWasChanged() {
		if (Application.loadedLevel == 0) {
			mang.GetComponent<AudioSource>().Stop();
		}
		if (Application.loadedLevel == 2) {
			mang.GetComponent<AudioSource>().clip = rivermusic;
			mang.GetComponent<AudioSource>().Play();
		}
	}

	private void Update () {}
}
