using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Shows a tutorial panel when the player touches this trigger, blocking controls until it is
/// dismissed.
/// </summary>
public class TutorialScript : MonoBehaviour {

	public GameObject tutorialButton;
	public GameObject tutorialButtonObject;
	public GameObject controllerObject;
	public GameObject playerTutorial;
	private int vibrationValue = 50;
	public Button turnOnInteractable;

	void Awake () {

		//Sets the vibration value either on or off depending on what the player set the value to in the settings
		if(PlayerPrefs.GetString("Vibration").Equals("False")){
			vibrationValue = 0;
		}	
	}

	//Sets the tutorial when the player hits the platform
	void OnTriggerEnter2D(Collider2D pTutorial) {
		if (pTutorial.gameObject.tag == "Player") {
			StartCoroutine (TutorialRoutine ());
		}
	}

	void Update () {
		//if the tutorial is active then nothing is clickable, included ingame buttons (in the top left) and controls
		if(tutorialButton.activeInHierarchy == true) {
			controllerObject.GetComponent<TouchController>().enabled = false;
		}
	}

	IEnumerator TutorialRoutine () {

		//Sets the tutorial on and disables the player control
		tutorialButton.SetActive(true);
		controllerObject.GetComponent<TouchController>().enabled = false;
		playerTutorial.SetActive(false);
		VibrationManager.Vibrate(vibrationValue);

		//Waits for a second before allowing the button to be pressed
		yield return new WaitForSeconds(1f);
		// The one-second wait keeps a touch still in progress from dismissing the panel right
		// away.
		turnOnInteractable.interactable = true;
	}

	//Turns the tutorial off and allows everything to be clickable again
	public void TurnOffTutorialButton() {
		tutorialButton.SetActive(false);
		controllerObject.GetComponent<TouchController>().enabled = true;
		// Hiding the trigger object keeps the tutorial from showing a second time.
		tutorialButtonObject.SetActive(false);
		playerTutorial.SetActive(true);
		VibrationManager.Vibrate(vibrationValue);
	}
}
