/*
 * Drives the intro slideshow by moving the main camera along x in steps of 18. The buttons move it
 * forward or back, and Update ends the intro by loading the tutorial level one second after the
 * camera passes x 72.
 */
using UnityEngine;
using System.Collections;

public class IntroductionScript : MonoBehaviour {
	
	public GameObject introCanvas;
	
	public GameObject introInitialCanvas;
	
	private GameObject introCamera;
	
	private int vibrationValue = 50;
	
	void Awake(){
		if(PlayerPrefs.GetString("Vibration").Equals("False")){vibrationValue = 0;}
	}
	
	void Start(){
		introCamera = GameObject.FindGameObjectWithTag("MainCamera");
	}
	
	void Update(){
		 if(introCamera.transform.position.x > 72){
						StartCoroutine(IntroductionEnd());
        }
	}
	
	public void IntroTutorialButton(){
		// The prefab field is replaced by the spawned instance.
		introCanvas = Instantiate(introCanvas, transform.position, transform.rotation) as GameObject;
		VibrationManager.Vibrate(vibrationValue);
		Destroy(introInitialCanvas);
	}
	
	public void IntroNextButton(){
		if(introCamera.transform.position.x <= 72){
			// From 72 the camera steps to 90, which is past 72, so Update starts the intro's end.
			introCamera.transform.position = new Vector3(introCamera.transform.position.x + 18,introCamera.transform.position.y,introCamera.transform.position.z);
			VibrationManager.Vibrate(vibrationValue);
		}
	}
	
	public void IntroPreviousButton(){
		// Backing up is limited to 18 through 72, so from 18 the camera returns to 0 and never
		// goes below it.
		if(introCamera.transform.position.x >= 18){
			if(introCamera.transform.position.x <= 72){
				introCamera.transform.position = new Vector3(introCamera.transform.position.x - 18,introCamera.transform.position.y,introCamera.transform.position.z);
				VibrationManager.Vibrate(vibrationValue);
			}
		}
	}
	
	IEnumerator IntroductionEnd(){
		yield return new WaitForSeconds(1);
		VibrationManager.Vibrate(vibrationValue);
		Application.LoadLevel("Level_Tutorial");
	}
}
