/*
 * Puts this object's particle renderer on the sorting layer named in particleLayer when the object
 * starts.
 */
using UnityEngine;

public class ParticleEffectScript : MonoBehaviour {
	
	public string particleLayer;

	void Start () {
		GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = particleLayer;
	}
}
