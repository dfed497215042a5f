using UnityEngine;
using System.Collections;

public class DeathWallStart : MonoBehaviour  {
	
	public GameObject deathWallBody; // Death Wall
	public float deathWallSpeed; //the chosen speed for the death wall
	public float waitStart;
    public DeathWallEndGate deathGateEnd;
	
	/// <summary>
	/// Each player entry starts another delayed start, and CloseGate reopens the end gate's trigger
	/// at once.
	/// </summary>
	void OnTriggerEnter2D (Collider2D other) { //When the player touches the collider. Do
		
		if (other.tag == "Player"){
			StartCoroutine (StartDeathWall());
            deathGateEnd.CloseGate();
		}
		
	}
	
	IEnumerator StartDeathWall () { //Waits for x Seconds before starting death wall
	
	yield return new WaitForSeconds (waitStart); //Sets the Wait Time
	// After the wait, speed is set directly. A speed of 0 set in the meantime is overwritten here.
	deathWallBody.gameObject.GetComponent<DeathWallMoveScript>().speed = deathWallSpeed; //Sets the Deathwall Speed
	
	}
}
