using UnityEngine;

/// <summary>
/// Single persistent menu music object; the first instance survives scene loads and later copies
/// destroy themselves.
/// </summary>
public class MusicMenuControl : MonoBehaviour {

	public static MusicMenuControl control;

	void Awake() {
		//Sets the music volume to the volume that was set in the settings
		gameObject.GetComponent<AudioSource>().volume= PlayerPrefs.GetFloat("MusicVolume");

		if (control == null) {
			// The volume above is still set on a duplicate before it is destroyed.
			DontDestroyOnLoad(gameObject);
			control = this;
		} else if (control != this) {
			Destroy (gameObject);
		}
	}

	//Sets the music volume when changed in the settings menu
	public void SetMusicVolume() {
		gameObject.GetComponent<AudioSource>().volume= PlayerPrefs.GetFloat("MusicVolume");
	}

}
