/*
 * Forces landscape-left screen orientation as soon as the object wakes.
 */
using UnityEngine;

public class Landscape : MonoBehaviour {

	private void Awake()
	{
		Screen.orientation = ScreenOrientation.LandscapeLeft;

	}
	void Start () 
	{


	}
}
