/*
 * Loading step that forces portrait and hides the banner. After 1.5 seconds it begins loading
 * build index 12, hiding the banner again before and after the load starts.
 */
using UnityEngine;
using System.Collections;

public class Loading2 : MonoBehaviour {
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
		// Unlike the other loaders, it leaves ShowSplash and ShowLoading untouched.
		mase = true;
	}

	void Start () 
	{
		StartCoroutine(Waith(0));
	}

	IEnumerator Waith(float time)
	{
		adsUnity.HideBanner ();
		yield return new WaitForSeconds (1.5f);
		AsyncOperation async = Application.LoadLevelAsync (12);
		adsUnity.HideBanner ();
		yield return async;
	}

}
