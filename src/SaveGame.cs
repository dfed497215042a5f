using UnityEngine;

/// <summary>
/// Placed in each level; it applies the controller mode, starts recording, and saves the level as
/// unlocked.
/// </summary>
public class SaveGame : MonoBehaviour {
	//The next level name is entered into the inspector on the finishing cube object 
	public string nextLevelName;
	public static string currentLevelName;
	public string levelName;
	public GameObject controllerType;

	void Awake () {

		//Gets the controller type that the player chose in the settings
		if(Application.loadedLevelName != "Ending") {
			// If Fixed_Mode was never set, neither branch runs and the sticks keep their scene
			// defaults.
			if(PlayerPrefs.GetString("Fixed_Mode").Equals("True")){
				controllerType.GetComponent<TouchController>().sticks[0].Disable();
				controllerType.GetComponent<TouchController>().sticks[0].Hide ();
				controllerType.GetComponent<TouchController>().sticks[1].Enable();
				controllerType.GetComponent<TouchController>().sticks[1].Show();
			}
			if(PlayerPrefs.GetString("Fixed_Mode").Equals("False")){
				controllerType.GetComponent<TouchController>().sticks[1].Disable();
				controllerType.GetComponent<TouchController>().sticks[1].Hide ();
				controllerType.GetComponent<TouchController>().sticks[0].Enable();
				controllerType.GetComponent<TouchController>().sticks[0].Show();
			}
		}
		//Starts recording using Everyplay, if they have an Everyplay account
		if(Everyplay.IsSupported() && Everyplay.IsRecordingSupported() && Application.loadedLevelName != "Introduction" && Application.loadedLevelName != "Level_Tutorial" && Application.loadedLevelName != "Ending"){
			Debug.Log("Recording Started");
			// Caps each recording at one minute.
			Everyplay.SetMaxRecordingMinutesLength(1);
			Everyplay.StartRecording();
		}
		//Sets the player to face the right direction
		CharacterControlScript.facingRight = true;
		//Gets the current level name and gets it into preferences
		currentLevelName = levelName;
		PlayerPrefs.GetInt(currentLevelName);
		Save ();
	}

	//Makes sure the preference that is relevant to the current level the player is on
	public void Save (){
		//Unlocks the level the player is on
		if (levelName == "Level_1"){
			// Only these exact names unlock a level; any other levelName sets nothing here.
			PlayerPrefs.SetInt ("Level_1_Unlocked", 1);
		}
		if (levelName == "Level_2"){
			PlayerPrefs.SetInt ("Level_2_Unlocked", 1);
		}
		if (levelName == "Level_3"){
			PlayerPrefs.SetInt ("Level_3_Unlocked", 1);
		}
		if (levelName == "Level_4"){
			PlayerPrefs.SetInt ("Level_4_Unlocked", 1);
		}
		if (levelName == "Level_5"){
			PlayerPrefs.SetInt ("Level_5_Unlocked", 1);
		}
		if (levelName == "Level_6"){
			PlayerPrefs.SetInt ("Level_6_Unlocked", 1);
		}
		if (levelName == "Level_7"){
			PlayerPrefs.SetInt ("Level_7_Unlocked", 1);
		}
		if (levelName == "Level_8"){
			PlayerPrefs.SetInt ("Level_8_Unlocked", 1);
		}
		if (levelName == "Level_9"){
			PlayerPrefs.SetInt ("Level_9_Unlocked", 1);
		}
		if (levelName == "Level_10"){
			PlayerPrefs.SetInt ("Level_10_Unlocked", 1);
		}
		if (levelName == "Level_11"){
			PlayerPrefs.SetInt ("Level_11_Unlocked", 1);
		}
		if (levelName == "Level_12"){
			PlayerPrefs.SetInt ("Level_12_Unlocked", 1);
		}
		if (levelName == "Level_13"){
			PlayerPrefs.SetInt ("Level_13_Unlocked", 1);
		}
		if (levelName == "Level_14"){
			PlayerPrefs.SetInt ("Level_14_Unlocked", 1);
		}
		if (levelName == "Level_15"){
			PlayerPrefs.SetInt ("Level_15_Unlocked", 1);
		}
		if (levelName == "Level_16"){
			PlayerPrefs.SetInt ("Level_16_Unlocked", 1);
		}
		if (levelName == "Level_17"){
			PlayerPrefs.SetInt ("Level_17_Unlocked", 1);
		}
		if (levelName == "Level_18"){
			PlayerPrefs.SetInt ("Level_18_Unlocked", 1);
		}
		if (levelName == "Level_19"){
			PlayerPrefs.SetInt ("Level_19_Unlocked", 1);
		}
		if (levelName == "Level_20"){
			PlayerPrefs.SetInt ("Level_20_Unlocked", 1);
		}
		if (levelName == "Level_21"){
			PlayerPrefs.SetInt ("Level_21_Unlocked", 1);
		}
		if (levelName == "Level_22"){
			PlayerPrefs.SetInt ("Level_22_Unlocked", 1);
		}
		if (levelName == "Level_23"){
			PlayerPrefs.SetInt ("Level_23_Unlocked", 1);
		}
		if (levelName == "Level_24"){
			PlayerPrefs.SetInt ("Level_24_Unlocked", 1);
		}
		if (levelName == "Level_25"){
			PlayerPrefs.SetInt ("Level_25_Unlocked", 1);
		}
		if (levelName == "Level_26"){
			PlayerPrefs.SetInt ("Level_26_Unlocked", 1);
		}
		if (levelName == "Level_Tutorial"){
			PlayerPrefs.SetInt ("Level_Tutorial_Unlocked", 1);
		}
		//On the cube object at the end of the level, type the name of the level the player will go to next and the level name of the level here
		PlayerPrefs.SetString ("LatestLevel", nextLevelName);
		PlayerPrefs.SetString ("ThisLevel", levelName);
		
	}
}
