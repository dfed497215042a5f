using UnityEngine;
using System;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Settings screen: controller mode toggle, cube and life counts, tutorial access, and the reset
/// entry.
/// </summary>
public class SettingsScript : MonoBehaviour {

	public Toggle controllerOptionBox;
	private GameObject tutorialButton;
	public Text cubeCountText;
	public Text lifeCountText;
	private int vibrationValue = 50;

	/*On the settings screen, the toggle for Fixed Mode shows whether the option has previously been set or not previously been set.
	Once the player has played the game before it checks the cosistency of the option so it will be correct for the level the player chooses.
	Also, checks for whether the tutorial has been played before, and if completed will enable the button for every time a player wants to return to it.
	Finally, sets the settings in accordance with the preferences for cube count and life count, also for vibration.*/
	void Awake () {		

		// On first run the toggle's scene default is stored, so the next line always finds a
		// value.
		if(PlayerPrefs.GetString("Fixed_Mode").Equals(string.Empty)) {
			PlayerPrefs.SetString("Fixed_Mode", controllerOptionBox.isOn.ToString());
		}
		if(!PlayerPrefs.GetString("Fixed_Mode").Equals(string.Empty)) {
			// The value is the result of bool.ToString, "True" or "False", which Convert.ToBoolean
			// reads back.
			controllerOptionBox.isOn = Convert.ToBoolean(PlayerPrefs.GetString("Fixed_Mode"));
		}

		if(PlayerPrefs.GetString("Vibration").Equals("False")){
			vibrationValue = 0;
		}		

		if(PlayerPrefs.GetInt("Level_Tutorial_Unlocked") == 1) {
			// Only searched when unlocked, so the button must be named "TutorialButton" and be
			// active in the scene.
			tutorialButton = GameObject.Find("TutorialButton");
			tutorialButton.GetComponent<Button>().interactable = true;
		}

		cubeCountText.GetComponent<Text>().text = "" + PlayerPrefs.GetInt("CubeCount");

		// Same rule as in PlayerRespawn: 0 means unset and becomes 3.
		if(PlayerPrefs.GetInt("New_Life_Count") == 0) {
			PlayerPrefs.SetInt("New_Life_Count", 3);
			lifeCountText.GetComponent<Text>().text = "" + PlayerPrefs.GetInt("New_Life_Count");
		}
		else {
			lifeCountText.GetComponent<Text>().text = "" + PlayerPrefs.GetInt("New_Life_Count");
		}
	}

	public void BackButtonSet () {
		StartCoroutine(BackButtonSetRoutine());
	}

	IEnumerator BackButtonSetRoutine() {
		
		//Vibrate
		VibrationManager.Vibrate(vibrationValue);
		Application.LoadLevel ("MainMenu");
		yield return new WaitForSeconds(0);
	}
	
	public void ResetDataScreen() {
		StartCoroutine (ResetDataScreenRoutine());
	}
	
	IEnumerator ResetDataScreenRoutine() {
		
		//Vibrate
		VibrationManager.Vibrate(vibrationValue);
		
		//Puts the player on the reset data screen to confirm whether to reset data
		Application.LoadLevel ("ResetGameMenu");
		yield return new WaitForSeconds(0);
	}
	
	//Sends the player to the tutorial
	public void TutorialScreen() {
		StartCoroutine(TutorialScreenRoutine());
	}
	
	IEnumerator TutorialScreenRoutine() {
		
		//Vibrate
		VibrationManager.Vibrate(vibrationValue);

		//Loads the tutorial level
		Application.LoadLevel ("Level_Tutorial");
		yield return new WaitForSeconds(0);
	}

	//On toggle option, the level preference changes between true or false, when this option is set
	public void SetToggle() {
		PlayerPrefs.SetString("Fixed_Mode", controllerOptionBox.isOn.ToString());
	}
}
