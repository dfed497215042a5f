/*
 * Runs the final story sequence by moving the main camera right in 18-unit jumps and switching
 * scene objects from the camera's x position every frame. Awake removes the menu music object and
 * forces the lives counter to a single life. EndingNextButton and WazeerDeath move the camera;
 * once x passes 54, the Credits scene loads.
 */
using UnityEngine;
using System.Collections;

public class EndingScript : MonoBehaviour {

	public GameObject canvasEnding; //Story Ending GameObject
	public GameObject controllerEnding; //Turns off controller in last level
	public GameObject blockWazeer; //The player block
	public GameObject blockWazeerDeath;
	private GameObject endingCamera;
	public GameObject blockSwordEnding;
	private PlayerRespawn playerLifeCount;
	
	//Vibration
	private int vibrationValue = 50;
	
	void Awake()
	{
		DestroyImmediate (GameObject.Find ("MenuMusicObject"));
		playerLifeCount = GameObject.FindGameObjectWithTag("LivesLeft").GetComponent<PlayerRespawn>();
		playerLifeCount.noOfLives = 1;
		playerLifeCount.lives = 0;
		playerLifeCount.livesLeft = 1;
		if (PlayerPrefs.GetString("Vibration").Equals("False"))
		{
			vibrationValue = 0;
		}
	}
	
	void Start()
	{
		endingCamera = GameObject.FindGameObjectWithTag("MainCamera");
	}
	
	void Update ()
	{
		// Net effect: the canvas is shown when x is at most 0 or from 54 up to but not including
		// 72, and hidden otherwise.
		if (endingCamera.transform.position.x > 0) {
			if (endingCamera.transform.position.x < 54) {
				canvasEnding.SetActive (false);
			} else {
				canvasEnding.SetActive (true);
			}
		} else {
			canvasEnding.SetActive (true);
		}
		if (endingCamera.transform.position.x >= 72) {
			canvasEnding.SetActive (false);
		}

		// Exact equality only holds because the camera moves in whole 18-unit steps from its
		// starting x.
		if (endingCamera.transform.position.x == 18)
		{
			controllerEnding.SetActive (true);
		}else{
			controllerEnding.SetActive (false);
		}
		
		// A new TheEnd coroutine starts on every frame while x exceeds 54; the first one loads
		// Credits 3 seconds later.
		if (endingCamera.transform.position.x > 54)
		{
			StartCoroutine(TheEnd());
		}
		
		if (endingCamera.transform.position.x == 36)
		{
			blockWazeerDeath.SetActive (true);
		}else{
			blockWazeerDeath.SetActive (false);
		}
		
		if (blockSwordEnding != null)
		{
			if (endingCamera.transform.position.x >= 18)
			{
				blockSwordEnding.SetActive (true);
			}	
		}
	}

	//On death, clicking next shows the wazeer dead.
	public void WazeerDeath(){
		StartCoroutine (WazeerIsDead ());
	}
	
	IEnumerator WazeerIsDead()
	{
		endingCamera.transform.position = new Vector3 (endingCamera.transform.position.x+18, endingCamera.transform.position.y, endingCamera.transform.position.z);
		VibrationManager.Vibrate (vibrationValue);
		yield return new WaitForSeconds (4);
		endingCamera.transform.position = new Vector3 (endingCamera.transform.position.x+18, endingCamera.transform.position.y, endingCamera.transform.position.z);
		VibrationManager.Vibrate (vibrationValue);
	}

	//Moves the Camera in a 18 block movement
	public void EndingNextButton(){
		// Allows a move from 72, so the camera can reach 90 at most before further presses do
		// nothing.
		if (endingCamera.transform.position.x <= 72) {
			endingCamera.transform.position = new Vector3 (endingCamera.transform.position.x+18, endingCamera.transform.position.y, endingCamera.transform.position.z);
			VibrationManager.Vibrate (vibrationValue);
		}
	}
	
	IEnumerator TheEnd()
	{
		yield return new WaitForSeconds(3);
		Application.LoadLevel ("Credits");
	}
}
