/*
 * After the player touches this trigger, moves the parent back toward start at 15 units per second
 * each frame; on arrival it clears the flag and sets the parent's DeathWallMoveScript speed to 0,
 * so the wall stays still until something sets its speed again.
 */
using UnityEngine;

public class DeathWallReturn : MonoBehaviour {
	
	public Transform start; //The start position of the platform
	public Transform end; //The end position of the platform
	private float speed;
	private bool isDead;
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "Player")
		{
			isDead = true;
		}
	}
	
	void Update () {
		if (isDead == true)
		{
			speed = 15;
			var step = speed * Time.deltaTime;
			gameObject.transform.parent.position = Vector3.MoveTowards(gameObject.transform.parent.position, start.position, step);
			if (gameObject.transform.parent.position == start.position)
			{
				isDead = false;
				gameObject.GetComponentInParent<DeathWallMoveScript>().speed = 0;
			}
		}
	}
}
