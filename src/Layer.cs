/*
 * Puts this particle system's renderer on the "fire" sorting layer with order 10 at start.
 */
using UnityEngine;

public class Layer : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		GetComponent<ParticleSystem> ().GetComponent<Renderer>().sortingLayerName = "fire";
		GetComponent<ParticleSystem> ().GetComponent<Renderer>().sortingOrder = 10;
	}
}
