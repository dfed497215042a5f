/*
 * Opens a gate when the player enters its trigger: vibrates, starts the gate camera, plays the
 * open animation and swaps the closed gate object for an opened copy.
 */
using UnityEngine;
using System.Collections;

public class GateScript : MonoBehaviour {

	private Animator anim;
	
	public GameObject closedGate;
	public GameObject openedGate;
	
	private BoxCollider2D triggerGate;
	
	public GameObject gateCamera;
	
	private int vibrationValue = 75;
	
	void Awake(){
		if(PlayerPrefs.GetString("Vibration").Equals("False")){vibrationValue = 0;}
	}
	
	
	void Start () {
	
		anim = GetComponent<Animator>();
		
		triggerGate = GetComponent<BoxCollider2D>();
		
	}
	
	void OnTriggerEnter2D(Collider2D gateTrigger){
		if(gateTrigger.tag == "Player"){
			
			StartCoroutine("Gate");
			
		}
	}
	
	IEnumerator Gate(){
		yield return new WaitForSeconds(0);
		
		VibrationManager.Vibrate(vibrationValue);
		
		gateCamera.GetComponent<GateCameraScript>().ActivateGateCamera();
		
		//open gate
		anim.SetTrigger("OpenGate");	
		
		// Destroy is deferred to the end of the frame, so closedGate's transform can still be read
		// on the next line.
		Destroy(closedGate);
		
		openedGate = Instantiate(openedGate, closedGate.transform.position, closedGate.transform.rotation) as GameObject;
		
		// Disabling the trigger stops later player entries from rerunning the sequence.
		triggerGate.enabled = false;
	}
}
