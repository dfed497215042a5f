using UnityEngine;
using System.Collections;

/// <summary>
/// Plays the intro track once, then the looping track, and switches to the final track when the
/// player enters this object's trigger.
/// </summary>
public class MusicLevelControl : MonoBehaviour {
	
	public GameObject initialMelody;
	public GameObject loopingMelody;
	public GameObject finalMelody;

	void Awake() {
		//Destroys the music menu object
		DestroyImmediate(GameObject.Find ("MenuMusicObject"));
		//Destroys the intro music if the player skipped the intro to get to the menu
		DestroyImmediate(GameObject.Find ("IntroMusicObject"));
		//Sets the volume of the game to the volume that has been set in the settings
		initialMelody.gameObject.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("MusicVolume");
		// All three tracks read the same stored volume; an unset key gives 0, so they play silent
		// until the settings store a value.
		loopingMelody.gameObject.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("MusicVolume");
		finalMelody.gameObject.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("MusicVolume");
		StartCoroutine(MelodyInLevelRoutine());
	}

	/// <summary>
	/// Started from Awake, so the intro track must be set to play on awake for this wait to line up
	/// with it.
	/// </summary>
	IEnumerator MelodyInLevelRoutine() {

		//Wait for the duration of the initial music track
		yield return new WaitForSeconds(initialMelody.GetComponent<AudioSource>().clip.length);

		//Stop the intro track
		initialMelody.GetComponent<AudioSource>().Stop ();

		//Wait for the lenth of the fade in of the next track, then play the track
		yield return new WaitForSeconds(5f);
		// The loop starts 5 seconds after the intro ends, leaving a gap of silence rather than an
		// overlap.
		loopingMelody.GetComponent<AudioSource>().Play();
	}

	//Once the player has reached the end of the level, stop the looped track and play the end track
	void OnTriggerEnter2D(Collider2D endMelody) {
		if(endMelody.tag == "Player") {
			initialMelody.GetComponent<AudioSource>().Stop ();
			loopingMelody.GetComponent<AudioSource>().Stop ();
			finalMelody.GetComponent<AudioSource>().Play ();
			// Disabling the collider keeps a second player entry from restarting the final track.
			gameObject.GetComponent<BoxCollider2D>().enabled = false;
		}
	}
}
