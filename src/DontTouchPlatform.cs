using UnityEngine;

/// <summary>
/// Leaving or touching this trigger marks the player as off the platform and stops every coroutine
/// running on this component.
/// </summary>
public class DontTouchPlatform : MonoBehaviour {
	void OnTriggerEnter2D (Collider2D pStay)
	{
		if (pStay.gameObject.tag == "Player"){
			StopAllCoroutines ();
			CharacterControlScript.playerOnPlatform = false; //Set player off the platform
		}
	}

	
	void OnTriggerExit2D (Collider2D pStay)
	{
		if (pStay.gameObject.tag == "Player")
		{
			StopAllCoroutines();	
			CharacterControlScript.playerOnPlatform = false; //Set player off the platform
		}
	}
}
