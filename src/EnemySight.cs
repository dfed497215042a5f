/*
 * Watches a line between two child points for anything on the Player layer and, after a delay,
 * fires a single beam in the direction the parent enemy faces. Each frame Raycasting sets spotted
 * and beamCount, and the BeamShoot coroutine reads the parent's EnemyMove.flip to choose between
 * the two mirrored launch settings.
 */
using UnityEngine;
using System.Collections;

public class EnemySight : MonoBehaviour {
	
	public Transform sightStart;
	public Transform sightEnd;
	public bool spotted = false;
	public Rigidbody2D beam;
	
	public float beamSpeedX;
	public float beamSpeedY;
	public float beamWait;
	
	private int beamCount;
		
	private int facingRight;
		
	public float initialAngle = 0f;
	public float initialAngleFlip = 0f; 
	public float gravityTorque;
	public float rotationalTorque;
	
	public void Update(){
		Raycasting ();
		// Cleared after each check so spotted only holds a value inside Raycasting.
		spotted = false;	
	}
	
	void Raycasting(){
		// Bullets from enemy
		Debug.DrawLine (sightStart.position, sightEnd.position, Color.green);
		// The shift builds a one-layer mask, so only Player-layer colliders on the segment count.
		spotted = Physics2D.Linecast (sightStart.position, sightEnd.position, 1 << LayerMask.NameToLayer ("Player"));
		// Shoot if spotted
		if(spotted){
			// beamCount stays 1 while the player remains in sight and drops to 0 only when the
			// line is clear, so a continuous sighting fires one beam.
			if(beamCount == 0){
				StartCoroutine("BeamShoot");
				beamCount++;
			}	
		}
		else{
			beamCount = 0;
		}
	}
	
	IEnumerator BeamShoot(){
			yield return new WaitForSeconds(beamWait);
			// A flip of 1 launches toward negative x with initialAngle and positive torque; any
			// other value mirrors speed, angle and torque.
			facingRight = transform.parent.gameObject.GetComponent<EnemyMove>().flip;
			
			if(facingRight == 1){
				Rigidbody2D beamInstance = Instantiate(beam, transform.position, Quaternion.Euler(new Vector3(0, 0, 0))) as Rigidbody2D;
				beamInstance.rotation = initialAngle;
				beamInstance.velocity = new Vector2(-beamSpeedX, beamSpeedY);
				beamInstance.AddTorque(gravityTorque * Time.fixedDeltaTime);
				beamInstance.AddTorque(rotationalTorque);
				spotted = false;			
			}
			else{
				Rigidbody2D beamInstance = Instantiate(beam, transform.position, Quaternion.Euler(new Vector3(0, 0, 0))) as Rigidbody2D;
				beamInstance.rotation = initialAngleFlip;
				beamInstance.velocity = new Vector2(beamSpeedX, beamSpeedY);
				beamInstance.AddTorque(-gravityTorque * Time.fixedDeltaTime);
				beamInstance.AddTorque(-rotationalTorque);
				spotted = false;
			}
	}
}
