/*
 * Loading scene that fills LoadBar every frame and starts loading build index 1 asynchronously
 * after 1.5 seconds. Awake sets portrait, hides the banner and sets the same flags as Loading, but
 * in this class's own static fields.
 */
using UnityEngine;
using System.Collections;

public class Loading1 : MonoBehaviour {
	public UnityEngine.UI.Image LoadBar;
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
		if (Application.loadedLevel == 0) {
			ShowSplash = true;
			ShowLoading = false;
		} else {
			ShowSplash = false;
			ShowLoading = true;
		}
	}

	void Start () 
	{
		StartCoroutine(Waith(0));
	}

	void Update ()
	{
		// fillAmount is clamped to 0..1, so the bar fills in about one second and stays full until
		// loading starts.
		LoadBar.fillAmount += Time.deltaTime;
	}

	IEnumerator Waith(float time)
	{
		yield return new WaitForSeconds (1.5f);
		AsyncOperation async = Application.LoadLevelAsync (1);
		yield return async;
	}

}
