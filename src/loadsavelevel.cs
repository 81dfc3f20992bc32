/*
 * Stores the lowest hit count seen for the current level, saves the next level index, clears the
 * checkpoint flag and hit counter, then loads the next scene. The static save does this when
 * called; the trigger does it when the player, or an object carrying DIEHANDER, enters.
 */
using UnityEngine;

public class loadsavelevel : MonoBehaviour {
	private bool handled;

	public static void save() {
		// A stored count is replaced only by a smaller one, so with 3 saved and 5 now, 3 stays.
		if (PlayerPrefs.HasKey("hitstaken" + Application.loadedLevel.ToString())) {
			if (DIEHANDER.hitstaken <
                PlayerPrefs.GetInt("hitstaken" + Application.loadedLevel.ToString())) {
				PlayerPrefs.SetInt(
					"hitstaken" + Application.loadedLevel.ToString(),
					DIEHANDER.hitstaken
				);
			}
		} else {
			PlayerPrefs.SetInt(
				"hitstaken" + Application.loadedLevel.ToString(),
				DIEHANDER.hitstaken
			);
		}
		PlayerPrefs.SetInt("level", Application.loadedLevel + 1);
		PlayerPrefs.Save();
		planerotator.checkpointed = false;
		DIEHANDER.hitstaken = 0;
		Application.LoadLevel(Application.loadedLevel + 1);
	}

	private void OnTriggerEnter(Collider other) {
		if ((other.gameObject.GetComponent("DIEHANDER") != null)
				|| other.gameObject.tag == "Player") {
			if (!handled) {
				// This is set first, so repeated trigger calls before the scene changes do
				// nothing.
				handled = true;
				int level = Application.loadedLevel;
				if (PlayerPrefs.HasKey("hitstaken" + level.ToString())) {
					if (DIEHANDER.hitstaken <
                        PlayerPrefs.GetInt("hitstaken" + level.ToString())) {
						PlayerPrefs.SetInt(
							"hitstaken" + level.ToString(),
							DIEHANDER.hitstaken
						);
					}
				} else {
					PlayerPrefs.SetInt(
						"hitstaken" + level.ToString(),
						DIEHANDER.hitstaken
					);
				}
				PlayerPrefs.SetInt("level", level + 1);
				PlayerPrefs.Save();
				planerotator.checkpointed = false;
				DIEHANDER.hitstaken = 0;
				Application.LoadLevel(level + 1);
			}
		}
	}

	// Update is called once per frame
	private void Update () {	}
}
