using UnityEngine;

/// <summary>
/// Player movement: the horizontal input times maxSpeed, plus the platform's velocity while the
/// player rides a moving platform, and the block turns to face the way it moves.
/// </summary>
public class CharacterControlScript : MonoBehaviour {

	// Set true by the level scripts so the player faces right when a level starts.
	public static bool facingRight = true;
	// Set by PlayerStay and DontTouchPlatform.
	public static bool playerOnPlatform;
	// Set to 0 by LevelEnd to stop the player.
	public float maxSpeed = 10f;

	void Update () {
		float move = Input.GetAxis("Horizontal");
		float platformSpeed = 0;
		if (playerOnPlatform) {
			platformSpeed = PlayerStay.currVel.x;
		}
		GetComponent<Rigidbody2D>().velocity = new Vector2(move * maxSpeed + platformSpeed, GetComponent<Rigidbody2D>().velocity.y);

		if (move > 0 && !facingRight) {
			Flip();
		}
		else if (move < 0 && facingRight) {
			Flip();
		}
	}

	void Flip () {
		facingRight = !facingRight;
		Vector3 theScale = transform.localScale;
		theScale.x *= -1;
		transform.localScale = theScale;
	}
}
