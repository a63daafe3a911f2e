/*
 * Switches a lamp between two states. Turning the light off sets isAwake false, raises the sleep
 * value, shows BlackScreen and hides Vatra and the arrange icon; turning it on reverses each step.
 * moreLights mirror the main light. Toggle picks the branch from the light's state, Toggle1 from
 * the Prekidac switch, and both save PlayerPrefs and hold MikControl.udarac true for five seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
/// <summary>
/// Only Light is required, but an AudioSource must also be present for _toggleSound.
/// </summary>
[RequireComponent(typeof(Light))]

public class LightToggle : MonoBehaviour {
	public Light[] moreLights;
	private Light lightToToggle;
	private Animator _anim;
	private AudioSource _toggleSound;
	public GameObject BlackScreen;
	public GameObject Vatra;
	public Toggle Prekidac;
	public static bool daljekliknuto;
	public static float ambientIntensityON = 0.73f;
	public static float ambientIntensityOFF = 0.30f;

	public void Awake () 
	{
		lightToToggle = GetComponent<Light>();
		
		_toggleSound = GetComponent<AudioSource>();
		
		
	}
	public void Start () {
		if (!UnityEngine.PlayerPrefs.HasKey ("firstLaunch")) {
			Prekidac.isOn = false;
			
		} else {
			// After the first launch the light follows isAwake and the switch shows the opposite,
			// so isOn means the light is off.
			lightToToggle.enabled = Managers.Player.isAwake;
			Prekidac.isOn = ! lightToToggle.enabled;
		}
		
		_anim = Managers.Player.anim;
	}
	
	public void Toggle()
	{
		daljekliknuto = true;
		Managers.Room.PrstSpavacaDugme.SetActive (false);
		adsUnity.ShowInterstitial ("LampaSpavacaSobaLok");
		// Example: with the lamp on, this branch turns it off, sets isAwake false and
		// Prekidac.isOn true. The next call takes the else branch and undoes each step.
		if (lightToToggle.enabled) {
			StartCoroutine ("Stop");
			Managers.Room.AnimacijaSpavacaSpava ();
			_toggleSound.Play ();	
			lightToToggle.enabled = false;
			Managers.Player.isAwake = false;
			Managers.Player.sleep.IncSleepValue ();
			BlackScreen.SetActive (true);
			Vatra.SetActive (false);
			Managers.Room.ArrangeIcon.SetActive (false);
			Prekidac.isOn = true;
			PlayerPrefs.Save ();
		} else {
			StartCoroutine ("Stop");
			Managers.Room.AnimacijaSpavacaBudanDugme ();
			_toggleSound.Play ();
			Managers.Room.DestroyZEf ();
			Managers.Room.Cancel ();
			lightToToggle.enabled = true;
			Managers.Player.isAwake = true;
			Managers.Room.sleepPercentage.SetActive (false);
			Managers.Player.sleep.DecSleepValue ();
			Managers.Room.ArrangeIcon.SetActive (true);
			BlackScreen.SetActive (false);
			Vatra.SetActive (true);
			Prekidac.isOn = false;
			PlayerPrefs.Save ();
		}
		
		// The loop runs after either branch, so extra lights end up matching the main light.
		for (int i = 0; i < moreLights.Length; i++) {
			moreLights[i].enabled = lightToToggle.enabled;
		}
	}
	
	public void Toggle1()
	{
		daljekliknuto = true;
		Managers.Room.PrstSpavacaDugme.SetActive (false);
		_toggleSound.Play ();
		adsUnity.ShowInterstitial ("PrekidacZaLampuLok");
		// The switch value, not the light, picks the branch, and Prekidac is not written here.
		if (Prekidac.isOn) {
			StartCoroutine ("Stop");
			lightToToggle.enabled = false;
			Managers.Player.isAwake = false;
			Managers.Player.sleep.IncSleepValue ();
			Managers.Room.AnimacijaSpavacaSpava ();
			BlackScreen.SetActive (true);
			Vatra.SetActive (false);
			Managers.Room.ArrangeIcon.SetActive (false);
			PlayerPrefs.Save ();
		} else {
			StartCoroutine ("Stop");
			Managers.Room.AnimacijaSpavacaBudanDugme ();
			Managers.Room.DestroyZEf ();
			Managers.Room.Cancel ();
			lightToToggle.enabled = true;
			Managers.Player.isAwake = true;
			Managers.Player.sleep.DecSleepValue ();
			Managers.Room.ArrangeIcon.SetActive (true);
			BlackScreen.SetActive (false);
			Vatra.SetActive (true);
			PlayerPrefs.Save ();
		}
		
		for (int i = 0; i < moreLights.Length; i++) {
			moreLights[i].enabled = lightToToggle.enabled;
		}
	}
	public void OnMouseDown()
	{
		// Clicks are ignored while the pause panel is open or arrangement mode is active.
		if (!Managers.Room.OpenPause && !Managers.Arrangement.isActiveArrangment)
		{
				Toggle();
			Managers.Player.sleep.IncDecSleepValue();
		}
	}

	IEnumerator Stop()
	{
		MikControl.udarac = true;
		yield return new WaitForSeconds (5f);
		MikControl.udarac = false;
	}
}
