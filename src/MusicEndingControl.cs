/*
 * Keeps one ending-music object alive across scene loads at the saved volume. Later copies destroy
 * themselves. Once Credits is loaded, looping is turned off so the track can finish.
 */
using UnityEngine;

public class MusicEndingControl : MonoBehaviour {
    public static MusicEndingControl control;

    void Awake()
    {
        gameObject.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("MusicVolume");
        if (control == null)
        {
            DontDestroyOnLoad(gameObject);
            control = this;
        }
        else if (control != this)
        {
            Destroy(gameObject);
        }
    }

    void Update()
    {
        if (Application.loadedLevelName == "Credits"){
            gameObject.GetComponent<AudioSource>().loop = false;
        }
    }
}
