/*
 * Start-up scene. Awake forces portrait, hides the banner and sets shared static flags, with
 * ShowSplash marking whether this is scene 0. After 1.5 seconds, build index 1 loads
 * asynchronously.
 */
using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour {
	public static bool Interstitial;
	public adsUnity status{ get; private set; }
	public static bool isFocus1;
	private bool focus;
	public static bool ShowSplash; 
	public static bool ShowLoading;
	public static bool mase;

	void Awake()
	{
		isFocus1 = true;
		Screen.orientation = ScreenOrientation.Portrait;
		adsUnity.HideBanner ();
		Interstitial = true;
			mase = true;
		// Application.loadedLevel is the build index of the current scene, so only scene 0 sets
		// ShowSplash.
		if (Application.loadedLevel == 0) {
			ShowSplash = true;
			ShowLoading = false;
		} else {
			Loading.ShowSplash = false;
			Loading.ShowLoading = true;
		}
	}
	void Start () 
	{
		StartCoroutine(Waith(0));
	}

	IEnumerator Waith(float time)
	{
		yield return new WaitForSeconds (1.5f);
		AsyncOperation async = Application.LoadLevelAsync (1);
		yield return async;

	}

}
