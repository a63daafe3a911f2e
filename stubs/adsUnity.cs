// Stand-in for the ad service (banners, interstitials and reward videos). Nothing is shown: banner
// and interstitial calls are logged. No reward video is loaded unless the host's `ads on` or a test
// sets IMA_rewardVideo; a loaded video is watched at once and, on a later frame as a service's
// callback comes, hands its reward to the handler its place stands for, on the GameManagers object.
// Without a network the in-house banners are used.
using System.Collections;
using UnityEngine;

public class adsUnity : MonoBehaviour
{
	public static bool IMA_rewardVideo;
	public static int Banneri;
	public static bool TestBanner = Application.internetReachability == NetworkReachability.NotReachable;
	static bool _bannerShown;

	public static void ShowBanner()
	{
		if (!_bannerShown) Debug.Log("Ads: banner shown");
		_bannerShown = true;
	}

	public static void HideBanner()
	{
		if (_bannerShown) Debug.Log("Ads: banner hidden");
		_bannerShown = false;
	}

	public static void ShowInterstitial(string place)
	{
		Debug.Log("Ads: interstitial " + place);
	}

	public static void ShowRewardVide0(string place)
	{
		if (!IMA_rewardVideo)
		{
			Debug.Log("Ads: no reward video loaded (" + place + ")");
			return;
		}
		IMA_rewardVideo = false;
		Debug.Log("Ads: reward video watched (" + place + ")");
		string handler = place == "Kupljeno" ? "IDEEEE" : place == "Kupljeno2" ? "IDEEEE2" : place == "Kupljeno3" ? "IDEEEE3" : place == "MainScena" ? "OdgledaoVideo" : null;
		if (handler != null)
		{
			GameObject managers = GameObject.Find("GameManagers");
			managers.GetComponent<Managers>().StartCoroutine(Reward(managers, handler));
		}
	}

	static IEnumerator Reward(GameObject managers, string handler)
	{
		yield return null;
		managers.SendMessage(handler);
	}
}
