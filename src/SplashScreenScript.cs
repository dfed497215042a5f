using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements; 

/// <summary>
/// Splash screen that types out its text, starts services, and moves to the menu after 5 seconds.
/// </summary>
public class SplashScreenScript : MonoBehaviour {
	
	public Text blankText;
	
	void Start () {
		//Initialize everyplay, this allows to record the gameplay over the whole session of the game
		StartCoroutine(InitializeEveryplay());
		//Drops timeout for if the player is caught in some kind of jam
		StartCoroutine(TimeOut());
		//Types out the splash text
		StartCoroutine(BlankInsanityText());

		//Causes a vibration pattern
		//A delay time of 100ms, followed by a vibration of 300ms, followed by a sleep of 3600ms, followed by a vibration of 500ms
		long[] pattern = new long[] {100, 300, 3600, 500};
		// A repeat index of -1 plays the pattern once without looping.
		VibrationManager.Vibrate(pattern, -1);

		//Sets the default values for the game music and first time load preference
		if(PlayerPrefs.GetString("FirstTimeLoad") == string.Empty) {
			PlayerPrefs.SetFloat("MusicVolume", 0.5f);
			PlayerPrefs.SetString("FirstTimeLoad", "Not First Load");
		}

		//If the version being played is not a paid version, then ads will be available
		if(PlayerPrefs.GetInt("BlockTrapPaidVersion") != 1) 
		{
			//Ensures that even when the splash screen takes short, some or all of ads will be cached and can be shown
			if (Advertisement.isSupported) 
			{
				Advertisement.allowPrecache = true;
				Advertisement.Initialize ("YOUR_GAME_ID", false);
			}
		}
		
	}
	
	//Waits 5 seconds and loads the menu.
	IEnumerator TimeOut () {
		yield return new WaitForSeconds(5f);
		
		// Runs on a fixed timer, whatever the state of the typing or the ads.
		Application.LoadLevel("MainMenu");
	}

	IEnumerator InitializeEveryplay() {
		//Initializes Everyplay
		Everyplay.SetDisableSingleCoreDevices(true);
		Everyplay.SetLowMemoryDevice(true);
		Everyplay.Initialize();
		yield return 0;
	}
	
	//Typing a word by a character by character
	IEnumerator BlankInsanityText () {
		
		// 1.5 s delay, then one character every 0.1 s, about 2.8 s in all, which finishes inside
		// the 5 s timeout.
		yield return new WaitForSeconds(1.5f);
		
		blankText.text = "b";
		yield return new WaitForSeconds(0.1f);
		blankText.text += "l";
		yield return new WaitForSeconds(0.1f);
		blankText.text += "a";
		yield return new WaitForSeconds(0.1f);
		blankText.text += "n";
		yield return new WaitForSeconds(0.1f);
		blankText.text += "k";
		yield return new WaitForSeconds(0.1f);
		blankText.text += " ";
		yield return new WaitForSeconds(0.1f);
		blankText.text += "I";
		yield return new WaitForSeconds(0.1f);
		blankText.text += "n";
		yield return new WaitForSeconds(0.1f);
		blankText.text += "s";
		yield return new WaitForSeconds(0.1f);
		blankText.text += "a";
		yield return new WaitForSeconds(0.1f);
		blankText.text += "n";
		yield return new WaitForSeconds(0.1f);
		blankText.text += "i";
		yield return new WaitForSeconds(0.1f);
		blankText.text += "t";
		yield return new WaitForSeconds(0.1f);
		blankText.text += "y";
		
	}
}
