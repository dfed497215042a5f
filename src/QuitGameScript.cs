using UnityEngine;
using System.Collections;

/// <summary>
/// Yes and No handlers for the quit confirmation screen.
/// </summary>
public class QuitGameScript : MonoBehaviour {

	private int vibrationValue = 50;

	void Awake(){
		
		//Sets the vibration value either on or off depending on what the player set the value to in the settings
		if(PlayerPrefs.GetString("Vibration").Equals("False")){
			vibrationValue = 0;
		}	
	}

	//When the player chooses yes, the game will quit
	public void QuitGameYes() {
		StartCoroutine(QuitGameYesRoutine());
	}

	IEnumerator QuitGameYesRoutine() {
		//Vibrate
		VibrationManager.Vibrate(vibrationValue);
		// Yields a frame so the vibration call goes out before the app quits.
		yield return new WaitForSeconds(0);
		Application.Quit ();
	}

	//When the player chooses no, the game will take them back to the main menu
	public void QuitGameNo() {
		StartCoroutine(QuitGameNoRoutine());
	}

	IEnumerator QuitGameNoRoutine() {
		//Vibrate
		VibrationManager.Vibrate(vibrationValue);
		yield return new WaitForSeconds(0);
		Application.LoadLevel ("MainMenu");
	}
}
