/*
 * Holds an Inspector-assigned Animator; its Start does nothing.
 */
using UnityEngine;

public class LedAnimacija : MonoBehaviour {
	public Animator Led;
	void Start () {
	}
}
