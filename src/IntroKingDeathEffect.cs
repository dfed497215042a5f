/*
 * Each frame, shows the king's death effect only while the main camera is at x 18 and lets the
 * falling block drop only at x 90.
 */
using UnityEngine;

public class IntroKingDeathEffect : MonoBehaviour {
	
	private GameObject introCamera;
	
	public GameObject blockKingDeathEffect;
	
	public GameObject blockTwoLegFall;
	
	void Start(){
		 introCamera = GameObject.FindGameObjectWithTag("MainCamera");
	}
	
	void Update(){
		// Exact float equality, so these fire only when the camera lands precisely on these
		// positions.
		if(introCamera.transform.position.x == 18){
			blockKingDeathEffect.SetActive(true);
		}
		else{
			blockKingDeathEffect.SetActive(false);
		}
		
		if(introCamera.transform.position.x == 90){
			blockTwoLegFall.GetComponent<Rigidbody2D>().isKinematic = false;
		}
		else{
			blockTwoLegFall.GetComponent<Rigidbody2D>().isKinematic = true;
		}
	}
}
