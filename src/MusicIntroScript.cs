/*
 * Plays the opening music from a single object that persists across scenes. Awake removes the menu
 * music, keeps only the first instance and applies the saved volume to all three melodies. In
 * Level_Tutorial the initial melody plays out, and the loop starts five seconds later. A Player
 * entering the trigger switches to the final melody. Loading Level_1 destroys the object.
 */
using UnityEngine;
using System.Collections;

public class MusicIntroScript : MonoBehaviour
{
    public GameObject initialMelody;
    public GameObject loopingMelody;
    public GameObject finalMelody;
    public static MusicIntroScript control;
    private bool isTutorial = true;

    void Awake()
    {
        // Removes the menu music object so only these melodies are heard.
        DestroyImmediate(GameObject.Find("MenuMusicObject"));

        if (control == null)
        {
            DontDestroyOnLoad(gameObject);
            control = this;
        }
        else if (control != this)
        {
            Destroy(gameObject);
        }

        // This runs even on a duplicate being destroyed, because Destroy takes effect only at the
        // end of the frame.
        initialMelody.gameObject.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("MusicVolume");
        loopingMelody.gameObject.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("MusicVolume");
        finalMelody.gameObject.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("MusicVolume");
    }

    void Update()
    {
        // isTutorial ensures the coroutine starts once rather than on every frame of the tutorial.
        if (isTutorial)
        {
            if (Application.loadedLevelName == "Level_Tutorial")
            {
                StartCoroutine(MelodyInLevelRoutine());
                isTutorial = false;
            }
        }
        

        if (Application.loadedLevelName == "Level_1")
        {
            // The return skips the rest of Update, so the destroyed object's melodies are not
            // touched.
            DestroyImmediate(gameObject);
            return;
        }

        // Stops earlier melodies each frame while the final one plays. This covers a loop that the
        // coroutine starts after the trigger has already fired.
        if (finalMelody.GetComponent<AudioSource>().isPlaying)
        {
            if (initialMelody.GetComponent<AudioSource>().isPlaying)
            {
                initialMelody.GetComponent<AudioSource>().Stop();
            }
            if (loopingMelody.GetComponent<AudioSource>().isPlaying)
            {
                loopingMelody.GetComponent<AudioSource>().Stop();
            }
        }
    }        

    IEnumerator MelodyInLevelRoutine()
    {
        initialMelody.gameObject.GetComponent<AudioSource>().loop = false;
        // Turning loop off lets the clip end; the wait covers its remaining time. For example, a
        // 30-second clip at 12 seconds gives an 18-second wait.
        yield return new WaitForSeconds(initialMelody.GetComponent<AudioSource>().clip.length - initialMelody.GetComponent<AudioSource>().time);//Wait till initial sound stops 
        initialMelody.GetComponent<AudioSource>().Stop();
        yield return new WaitForSeconds(5);//wait for 5 seconds
        loopingMelody.GetComponent<AudioSource>().Play();
    }

    void OnTriggerEnter2D(Collider2D endMelody)
    {
        if (endMelody.tag == "Player")
        {
            initialMelody.GetComponent<AudioSource>().Stop();
            loopingMelody.GetComponent<AudioSource>().Stop();
            finalMelody.GetComponent<AudioSource>().Play();
            // Disabling the collider makes the switch to the final melody happen only once.
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
        }
    }
}
