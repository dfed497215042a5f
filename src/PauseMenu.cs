using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;

/// <summary>
/// Pause, resume, restart and back-to-menu handling for the level's pause button.
/// </summary>
public class PauseMenu : MonoBehaviour {

	private string thisLevelName;
	/// <summary>
	/// 50 is the vibration length passed on each button press; 0 turns it off.
	/// </summary>
	private int vibrationValue = 50;
	public GameObject pauseMenu;
	private bool isGamePaused;
	private Button pauseButton;
	private TouchController pauseController;
	
	void Awake(){

		//Sets the vibration value either on or off depending on what the player set the value to in the settings
		if(PlayerPrefs.GetString("Vibration").Equals("False")){
			vibrationValue = 0;
		}	

		// Both objects must exist in the scene by these exact names or Awake throws.
		pauseButton = GameObject.Find ("PauseButton").GetComponent<Button> ();
		pauseController = GameObject.Find ("CFController").GetComponent<TouchController> ();
	}

	public void Restart() {
		StartCoroutine(RestartRoutine());
	}

	IEnumerator RestartRoutine() {

		//Time gets reset and is unpaused
		isGamePaused = false;
		if(isGamePaused == false){
			Time.timeScale = 1;
		}

		//Make sure the player is facing the right way
		CharacterControlScript.facingRight = true;

		//Destroys the intro music if the player skipped the intro through the death reset
		if (Application.loadedLevelName == "Level_Tutorial") {
			DestroyImmediate(GameObject.Find ("IntroMusicObject"));
		}

		//Vibrate
		VibrationManager.Vibrate(vibrationValue);

		//Make sure everyplay stops recording
		if(Everyplay.IsSupported() && Everyplay.IsRecordingSupported()) {
			if(Everyplay.IsRecording() || Everyplay.IsPaused()){
				Everyplay.StopRecording();
			}
		}

		//Shows the ad if played without an IAP version
		if (Advertisement.isReady ("YOUR_RESTART_ZONE_ID"))
		{
			// The ad is shown and then the scene loads at once, without waiting for the ad to
			// finish.
			Advertisement.Show("YOUR_RESTART_ZONE_ID");
		}

		//Reloads the current level
		Application.LoadLevel("RestartScene");
		yield return new WaitForSeconds(0);
	}

	public void BackToMenu() {
		StartCoroutine(BackToMenuRoutine());
	}

	IEnumerator BackToMenuRoutine() {

		//Time gets reset and is unpaused
		isGamePaused = false;
		if(isGamePaused == false) {
			Time.timeScale = 1;
		}

		//Destroys the intro music if the player skipped the intro through the death reset
		if (Application.loadedLevelName == "Level_Tutorial") {
			DestroyImmediate(GameObject.Find ("IntroMusicObject"));
		}

		//Vibrate
		VibrationManager.Vibrate(vibrationValue);

		// The pause menu sets the global audio pause, so it must be cleared before leaving, or the
		// menu would be silent.
		AudioListener.pause = false;

		//Make sure everyplay stops recording
		if(Everyplay.IsSupported() && Everyplay.IsRecordingSupported()) {
			if(Everyplay.IsRecording() || Everyplay.IsPaused()){
				Everyplay.StopRecording();
			}
		}

		//Shows the ad if played without an IAP version
		if (Advertisement.isReady ("YOUR_MENU_ZONE_ID")) {
			Advertisement.Show ("YOUR_MENU_ZONE_ID");
		}

		//Returns back to the main menu
		Application.LoadLevel ("MainMenu");
		yield return new WaitForSeconds (0);
	}

	//Shows the pause menu.
	public void PauseMenuCanvas(){
		
		//Make sure everyplay pauses recording
		if(Everyplay.IsSupported() && Everyplay.IsRecordingSupported()){
			if(Everyplay.IsRecording()){
				Everyplay.PauseRecording();
			}
		}

		pauseButton.interactable = false;

		// Resume finds this copy by the name "Canvas 1(Clone)", so the prefab must stay named
		// "Canvas 1".
		Instantiate (pauseMenu, transform.position, transform.rotation);

		//Pauses the game, disables touch controller and pauses the audio
		pauseController.enabled = false;
		AudioListener.pause = true;
		VibrationManager.Vibrate(vibrationValue);
		isGamePaused = true;
		// Sets the time scale to 0 and clears isGamePaused again, so the flag is false even while
		// paused.
		GamePauseSystem();
		}
	
	public void Resume() {
		
		//Destroys the pause menu 
		Destroy(GameObject.Find ("Canvas 1(Clone)"));

		pauseButton.interactable = true;

		//Unpauses the game, enables touch controller and unpauses the audio
		pauseController.enabled = true;
		AudioListener.pause = false;
		VibrationManager.Vibrate(vibrationValue);
		isGamePaused = false;
		if (isGamePaused == false) {
			Time.timeScale = 1;
		}
		
		//Make sure everyplay continues recording
		if(Everyplay.IsSupported() && Everyplay.IsRecordingSupported()) {
			if(Everyplay.IsPaused() || Everyplay.IsRecording()){
				Everyplay.ResumeRecording();
			}
		}
	}
	
	void GamePauseSystem()
	{
		if (isGamePaused == true)
		{
			Time.timeScale = 0;
		}
		isGamePaused = false;
	}
}
