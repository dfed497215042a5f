using UnityEngine;
using System.Collections;

public class PlayerStay : MonoBehaviour {

	/// <summary>
	/// Tracks the platform's movement each frame so the player script can ride along with it.
	/// </summary>
	private Vector3 prevPos;
	private Vector3 playerPos;
	public static Vector3 currVel;
	private Vector3 convertV;
	private Vector3 prevPosPlatform;
	public static Vector3 currPosPlatform;

	//Physics implementation for moving platform; allows the player to stay with the platform when moving
	private IEnumerator CalcVelocity() {
		while(Application.isPlaying) {
			prevPos = transform.position;
			yield return new WaitForEndOfFrame();
			// Velocity from the change in position over the frame, scaled by 0.166. For example,
			// 0.1 units moved in 0.02 s gives about 0.83.
			currVel = (prevPos-transform.position)*-0.166f/Time.deltaTime;

			//When the game is paused wait a tenth of a second before calculating again
			if(Time.timeScale == 0) {
				// deltaTime is 0 while paused, so the division above gives infinity or NaN until
				// time resumes.
				yield return new WaitForSeconds(0.1f);
			}
		}
	}
	
	void OnTriggerEnter2D(Collider2D pStay) {
		//If the platform has the player stay with this tag, the physics will be calculated
		if (pStay.gameObject.tag == "Player") {
			StartCoroutine (CalcVelocity ());
			CharacterControlScript.playerOnPlatform = true;
		}
	}

	void OnTriggerExit2D(Collider2D pStay) {
		//When the player jumps off, this will stop calculating velocity allowing the player to jump off still
		if (pStay.gameObject.tag == "Player") {
			// Stops every coroutine on this object, not only the velocity loop.
			StopAllCoroutines();
			CharacterControlScript.playerOnPlatform = false;
		}
	}
}
