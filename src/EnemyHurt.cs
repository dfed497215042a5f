/*
 * When a collider tagged Player enters this trigger, the respawn component's life flag is raised
 * around a direct call to its Update and DeathStart, then cleared.
 */
using UnityEngine;

public class EnemyHurt : MonoBehaviour {
	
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
	}
}
