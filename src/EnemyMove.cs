using UnityEngine;

/// <summary>
/// Walks along the sign of localScale.x and turns when frontCheck overlaps an Obstacle collider.
/// </summary>
public class EnemyMove : MonoBehaviour {
	
	public float moveSpeed;
	public Transform frontCheck;
	public int flip;
	public bool flipEnemy;
	
	void Awake(){
		// Setting up references.
		frontCheck = transform.Find("frontCheck").transform;
		
		// Flip Enemy when loaded from editor
		if(flipEnemy){
			Flip ();
			// flip mirrors the facing as 1 or -1; EnemySight reads it to pick the shot direction,
			// so it must change with every Flip.
			flip = flip * -1;
		}
	}
		
	void Update(){
		
		// Only colliders on the Obstacle layer that also carry the Obstacle tag cause a turn.
		Collider2D[] frontHits = Physics2D.OverlapPointAll(frontCheck.position, 1 << LayerMask.NameToLayer("Obstacle"));
		
		foreach(Collider2D c in frontHits){
			if(c.tag == "Obstacle"){
				Flip();
				//Flips Again if new flip doesnt reset flip
				flip = flip * -1;
				// One turn per frame even if several obstacles overlap, otherwise two hits would
				// cancel out.
				break;
			}
		}
		//Sets veclocity for Moving Blocks
		GetComponent<Rigidbody2D>().velocity = new Vector2 (transform.localScale.x * moveSpeed, GetComponent<Rigidbody2D>().velocity.y);
	}
       
	void Flip(){
		Vector3 theScale = transform.localScale;
		theScale.x *= -1;
		transform.localScale = theScale;
	}
}
