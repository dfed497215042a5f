/*
 * Sets this AudioSource's volume from the saved MusicVolume on wake.
 */
using UnityEngine;

public class MusicControlGet : MonoBehaviour {

	void Awake ()
    {
        gameObject.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("MusicVolume");
	}
}
