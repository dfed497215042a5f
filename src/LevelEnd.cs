/*
 * Plays the level-end sequence when the player reaches this trigger. LevelEndRoutine runs it on a
 * timeline: end pieces at once, the player stops at 0.25 s, recording stops at 1.25 s, and at 1.5
 * s the main canvas is hidden and an end canvas is spawned.
 */
using UnityEngine;
using System.Collections;

public class LevelEnd : MonoBehaviour {
	
	public GameObject endCenter;
	
	public GameObject endLeft;
	
	public GameObject endRight;
	
	public GameObject mainCanvas;
	
	public GameObject levelEndCanvas;
	
	public GameObject bonusEndCanvas;
	
	public GameObject mainPlayer;
	
	private Transform cameraLevelEnd;
	
	private int vibrationValue = 300;
	
	void Awake(){
		if(PlayerPrefs.GetString("Vibration").Equals("False")){vibrationValue = 0;}
		cameraLevelEnd = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Transform>();
	}
	
	void OnTriggerEnter2D(Collider2D block){//Sets off end level actions
		if(block.tag == "Player"){
			// Turning the collider off keeps the sequence from starting twice.
			gameObject.GetComponent<BoxCollider2D>().enabled = false;
			
			// vibrationValue fills both buzz slots, so turning vibration off leaves only the 0 and
			// 1200 entries.
			long[] pattern = {0, vibrationValue, 1200, vibrationValue};
     	VibrationManager.Vibrate(pattern, -1);
			
			StartCoroutine(LevelEndRoutine());				
		}
	}
	
	IEnumerator LevelEndRoutine(){
		endCenter.SetActive(true);
		endLeft.SetActive(true);
		endRight.SetActive(true);
		
		yield return new WaitForSeconds(0.25f);
		// maxSpeed 0 halts the player without disabling its controller.
		mainPlayer.GetComponent<CharacterControlScript>().maxSpeed = 0.0f;
	
		yield return new WaitForSeconds(1);
		
		if(Everyplay.IsSupported() && Everyplay.IsRecordingSupported()){
			Everyplay.StopRecording();
		}
		
		yield return new WaitForSeconds(0.25f);
		mainCanvas.SetActive(false);
		
		// The four bonus levels get their own canvas and move the camera to x 80; every other
		// level moves it to x 135.
		if(Application.loadedLevelName == "BonusLevel_1" || Application.loadedLevelName == "BonusLevel_2" || Application.loadedLevelName == "BonusLevel_3" || Application.loadedLevelName == "BonusLevel_4"){
				Instantiate(bonusEndCanvas, transform.position, transform.rotation);
				cameraLevelEnd.position = new Vector3(80,cameraLevelEnd.position.y,cameraLevelEnd.position.z);
		}
		else{
				Instantiate(levelEndCanvas, transform.position, transform.rotation);
				cameraLevelEnd.position = new Vector3(135,cameraLevelEnd.position.y,cameraLevelEnd.position.z);
		}
		
		// The tutorial skips the sharing prompt.
		if(Application.loadedLevelName != "Level_Tutorial"){
			if(Everyplay.IsSupported() && Everyplay.IsRecordingSupported()){
				Everyplay.ShowSharingModal();
			}
		}
	}
}
