/*
 * Same player-hit handling as EnemyHurt, and on entry of any collider, player or not, the parent
 * object is destroyed 0.1 seconds later.
 */
using UnityEngine;

public class EnemyWeaponDestroy : MonoBehaviour {
	
	private PlayerRespawn deathCount;
	private DeathScript deathObject;
	
	void Awake(){
		deathCount = GameObject.Find("DeathCount").GetComponent<PlayerRespawn>();
		deathObject = GameObject.Find("DeathObject").GetComponent<DeathScript>();
	}
	
	void OnTriggerEnter2D(Collider2D other){
		//Snail Enemy Damaging Code
		if(other.tag == "Player"){
			deathCount.life = true;
			deathCount.Update();
			deathObject.DeathStart();
			deathCount.life = false;
		}
		deathCount.life = false;
		
		// Destroy Enemy Bullet Code
		Destroy(transform.parent.gameObject, 0.1f);
	}
}
