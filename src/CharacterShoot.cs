using UnityEngine;

/// <summary>
/// Placed on a child of the player; the fire button launches a missile from here in the direction
/// the player faces.
/// </summary>
public class CharacterShoot : MonoBehaviour {

	public Rigidbody2D missile;
	public float missileSpeed = 20f;

	void Update () {
		if (Input.GetButtonDown("Fire1")) {
			Rigidbody2D missileInstance = Instantiate(missile, transform.position, transform.rotation) as Rigidbody2D;
			if (CharacterControlScript.facingRight) {
				missileInstance.velocity = new Vector2(missileSpeed, 0);
			}
			else {
				missileInstance.velocity = new Vector2(-missileSpeed, 0);
			}
		}
	}
}
