using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// Confirms or cancels wiping all saved preferences.
/// </summary>
public class ResetGameScript : MonoBehaviour {

	//Puts an object in the hierarchy which shows that the game's data has reset
	public GameObject dataReset;
	private int vibrationValue = 50;

	void Awake(){
		
		//Sets the vibration value either on or off depending on what the player set the value to in the settings
		if(PlayerPrefs.GetString("Vibration").Equals("False")){
			vibrationValue = 0;
		}	
	}
	
	public void ResetData() {
		StartCoroutine(ResetDataRoutine());
	}
	
	IEnumerator ResetDataRoutine() {

		//Deletes the menu music
		DestroyImmediate(GameObject.Find ("MenuMusicObject"));
		
		//Vibrate
		VibrationManager.Vibrate(vibrationValue);
		
		//Reset the player preferences
		PlayerPrefs.DeleteAll ();
		dataReset.SetActive (true);
		//Sets the preference values back to default again for sound and a first time load
		PlayerPrefs.SetFloat("MusicVolume", 0.5f);
		PlayerPrefs.SetString("FirstTimeLoad", "Not First Load");

		//Waits and goes back to the settings screen
		yield return new WaitForSeconds(1.5f);
		Application.LoadLevel("SettingsMenu");
	}
	
	public void ResetDataNo() {
		StartCoroutine(ResetDataNoRoutine());
	}
	
	IEnumerator ResetDataNoRoutine() {

		//Vibrate
		VibrationManager.Vibrate(vibrationValue);
		
		//Goes back to the settings screen
		Application.LoadLevel("SettingsMenu");
		yield return new WaitForSeconds(0);
	}
}
