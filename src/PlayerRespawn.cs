using UnityEngine;
using System.Collections;

/// <summary>
/// Persistent life counter that survives scene loads; another script sets life to true on each
/// death.
/// </summary>
public class PlayerRespawn : MonoBehaviour {
	public bool life;
	public int noOfLives;
	public int lives;
	public int livesLeft;
	public GameObject extraLifeObject;
	public static PlayerRespawn control;
	private bool isClicked = false;

	//Sets the amount of lives the player has under preferences
	void Awake() {

		// 0 is treated as unset, so the life count can never be stored as 0; it falls back to 3.
		if(PlayerPrefs.GetInt("New_Life_Count") == 0) {
			PlayerPrefs.SetInt("New_Life_Count", 3);
		}
		if (control == null) {
			DontDestroyOnLoad(gameObject);
			control = this;
			noOfLives = PlayerPrefs.GetInt("New_Life_Count");
		} else if (control != this) {
			Destroy (gameObject);
		}
	}

	public void Update () {
		// Lives taken away when the player has died
		if (life == true) {
			//Changes the number of lives according to the value
			if(lives < noOfLives) {
				// Counts deaths up to noOfLives. With 3 lives the third death reaches 3 and starts
				// the reload.
				lives = lives+1;
			}
			//If all lives are used up then reload the game
			if(lives == noOfLives) {
				// Started by name so it can be found as a string coroutine; it is never stopped
				// here.
				StartCoroutine("ReloadGame");
			}	
			life = false;
		}

		// For example, 3 lives with 1 death leaves livesLeft at 2.
		livesLeft = noOfLives-lives;
	}

	IEnumerator ReloadGame() {
		//When the player has run out of lives on the ending, reload the ending
		if (Application.loadedLevelName == "Ending"){
			yield return new WaitForSeconds(3f);

			DestroyImmediate(GameObject.Find ("EndingMusicObject"));

			Application.LoadLevel("Ending");

		}
		else {
			yield return new WaitForSeconds(2.5f);

			//Stends a message to stop everyplay recording; if the player is using the extra life 
			//feature then the recording will resume once returned to the level.
			if(Everyplay.IsSupported() && Everyplay.IsRecordingSupported()) {
				if(Everyplay.IsRecording()){
					Everyplay.PauseRecording();
				}
			}

			yield return new WaitForSeconds(0.5f);

			//Once the player has died 3 times, shows an ad extra life will be shown before the end screen
			if(isClicked == false) {
				var extraLifeInstance = Instantiate(extraLifeObject, transform.position, transform.rotation) as GameObject;
				extraLifeInstance.GetComponent<ExtraLifeAd>().GetExtraLife();
				isClicked = true;
			}
			else {
				//Stops everyplay recording; a message is very quickly sent before to stop the recording
				//to make sure that the recording has stopped
				if(Everyplay.IsSupported() && Everyplay.IsRecordingSupported()) {
					if(Everyplay.IsRecording() || Everyplay.IsPaused()){
						Everyplay.StopRecording();
					}
				}

				//Make sure the player is facing the right way
				CharacterControlScript.facingRight = true;

				//Go to the game over screen
				Application.LoadLevel("GameOverMenu");
			}
		}
	} 
}
