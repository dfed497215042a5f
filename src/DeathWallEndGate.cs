/*
 * Swaps between an open and a closed gate object around a death wall run. CloseGate, called when
 * the run starts, re-enables this trigger and shows the open gate; the player then entering the
 * trigger shows the closed gate, vibrates and disables the trigger, so it fires once per run.
 */
using UnityEngine;

public class DeathWallEndGate : MonoBehaviour {

	public GameObject deathGateOpen;
	public GameObject deathGateClose;
	
	//Vibration
	private int vibrationValue = 50;
	
	void Awake(){
		if (PlayerPrefs.GetString("Vibration").Equals("False"))
		{
			vibrationValue = 0;
		}
	}
	
	void Start(){
		deathGateClose.SetActive(true);
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "Player")
		{
			deathGateClose.SetActive(true);
			deathGateOpen.SetActive(false);
			// Alternating durations; the vibrationValue slots become 0 when vibration is switched
			// off.
			long[] vibrateSequence = {333,vibrationValue,283,vibrationValue,283,vibrationValue,283,vibrationValue,283,vibrationValue,283};
			VibrationManager.Vibrate (vibrateSequence, -1);
			gameObject.GetComponent<BoxCollider2D> ().enabled = false;
		}
	}
	
	public void CloseGate()
	{
		gameObject.GetComponent<BoxCollider2D> ().enabled = true;
		deathGateOpen.SetActive(true);
		deathGateClose.SetActive(false);
	}
}
