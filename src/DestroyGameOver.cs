using UnityEngine;

public class DestroyGameOver : MonoBehaviour {
	
	//Destroys the DeathCount object
	void Awake()
	{
		// Removed at once instead of at the end of the frame, so later Find calls in this frame no
		// longer see it. Does nothing if no object has that name.
		DestroyImmediate(GameObject.Find("DeathCount"));
	}
}
