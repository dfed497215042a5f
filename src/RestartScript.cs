using UnityEngine;
using System.Collections;

/// <summary>
/// Attached to the holding scene; it vibrates, then reloads the level the player was on.
/// </summary>
public class RestartScript : MonoBehaviour {
	
	private string thisLevelName;
	/// <summary>
	/// 900 gives a longer vibration than the 50 used for button presses.
	/// </summary>
	private int vibrationValue = 900;
	
	void Awake(){
		
		//Sets the vibration value either on or off depending on what the player set the value to in the settings
		if(PlayerPrefs.GetString("Vibration").Equals("False")){
			vibrationValue = 0;
		}	
	}

	void Start () {
		StartCoroutine(TimeOutRestart());
		VibrationManager.Vibrate(vibrationValue);
	}
		
	IEnumerator TimeOutRestart() {
		//Gets the name of the latest level from preferences from the game save script
		thisLevelName = PlayerPrefs.GetString("ThisLevel"); 
		//Time delay before the level loads
		yield return new WaitForSeconds(1f);
		//If the level name is empty loads level 1
		if(thisLevelName == string.Empty) {
			CharacterControlScript.facingRight = true;
			Application.LoadLevel("Level_1");
			AudioListener.pause = false;
		}
		//Otherwise goes to the last level the player used before death or when the player pressed the reset button
		else {
			CharacterControlScript.facingRight = true;
			Application.LoadLevel(thisLevelName);
			AudioListener.pause = false;
		}
	}
}
