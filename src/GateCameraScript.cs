/*
 * Runs a four-second cutscene that shows the closed gate through this camera while the player is
 * frozen. Awake places the camera over the gate and finds the player and background;
 * ActivateGateCamera plays a vibration pattern and starts GateCameraStart.
 */
using UnityEngine;
using System.Collections;

public class GateCameraScript : MonoBehaviour {
	
	public GameObject closedGate;
	
	private GameObject playerTurnOff;
	
	public float setCameraHeight;
	
	private GameObject background;
	
	private int vibrationValue = 50;
	
	void Awake(){
		if(PlayerPrefs.GetString("Vibration").Equals("False")){vibrationValue = 0;}
		transform.position = new Vector3(closedGate.transform.position.x, setCameraHeight, transform.position.z);
		// The player is looked up by object name, so renaming it breaks every later call here.
		playerTurnOff = GameObject.Find("BlockTwoLeg");
		background = GameObject.FindGameObjectWithTag("Background");
	}

	public void ActivateGateCamera(){
		Debug.Log("activated");
		
		// vibrationValue fills every other slot, so with vibration off those slots become 0 while
		// the 283 gaps stay.
		long[] pattern = {1000, vibrationValue, 283, vibrationValue, 283, vibrationValue, 283, vibrationValue, 283, vibrationValue, 283};
		VibrationManager.Vibrate(pattern, -1);	
		
		StartCoroutine("GateCameraStart");	
	}
	
	IEnumerator GateCameraStart(){
			background.SetActive(false);
			GetComponent<Camera>().enabled = true;
			gameObject.GetComponentInChildren<SpriteRenderer>().enabled = true;
			playerTurnOff.GetComponent<Rigidbody2D>().isKinematic = true;
			playerTurnOff.GetComponent<PolygonCollider2D>().enabled = false;
			playerTurnOff.GetComponent<CharacterControlScript>().enabled = false;
			playerTurnOff.GetComponentInChildren<CharacterShoot>().enabled = false;
		
		
			// Each component switched off above is switched back on below; anything added to one
			// list must be added to the other.
			yield return new WaitForSeconds(4);
		
			playerTurnOff.GetComponent<Rigidbody2D>().isKinematic = false;
			playerTurnOff.GetComponent<PolygonCollider2D>().enabled = true;
			playerTurnOff.GetComponent<CharacterControlScript>().enabled = true;
			playerTurnOff.GetComponentInChildren<CharacterShoot>().enabled = true;
			
			GetComponent<Camera>().enabled = false;
			gameObject.GetComponentInChildren<SpriteRenderer>().enabled = false;
			background.SetActive(true);	
	}
}
