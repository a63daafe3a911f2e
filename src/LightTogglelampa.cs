/*
 * Does the same lamp switching as LightToggle, for an object that also needs a SphereCollider.
 * Toggle flips from the light's own state and Toggle1 follows the Prekidac switch. Either path
 * changes isAwake, the sleep value, BlackScreen, Vatra, the arrange icon and the extra lights
 * together, then saves PlayerPrefs. Unlike LightToggle it never touches MikControl.udarac, and its
 * static fields belong to this class alone.
 */
using UnityEngine;
using UnityEngine.UI;
[RequireComponent(typeof(Light), typeof(SphereCollider))]

public class LightTogglelampa : MonoBehaviour {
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
			// Once the key exists, the light starts from isAwake and the switch reads true when
			// the lamp is off.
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
		if (lightToToggle.enabled) {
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
			Managers.Room.AnimacijaSpavacaBudanDugme ();
			_toggleSound.Play ();
			Managers.Room.DestroyZEf ();
			Managers.Room.Cancel ();
			lightToToggle.enabled = true;
			Managers.Player.isAwake = true;
			Managers.Player.sleep.DecSleepValue ();
			Managers.Room.ArrangeIcon.SetActive (true);
			BlackScreen.SetActive (false);
			Vatra.SetActive (true);
			Prekidac.isOn = false;
			PlayerPrefs.Save ();
		}

		// Extra lights copy the main light after either branch.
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
		// The branch is chosen by the switch value, and Prekidac is left as it stands.
		if (Prekidac.isOn) {
			lightToToggle.enabled = false;
			Managers.Player.isAwake = false;
			Managers.Player.sleep.IncSleepValue ();
			Managers.Room.AnimacijaSpavacaSpava ();
			BlackScreen.SetActive (true);
			Vatra.SetActive (false);
			Managers.Room.ArrangeIcon.SetActive (false);
			PlayerPrefs.Save ();
		} else {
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
		// Ignored while paused or arranging; otherwise it toggles and then calls IncDecSleepValue.
		if (!Managers.Room.OpenPause && !Managers.Arrangement.isActiveArrangment)
		{

			Toggle();
			Managers.Player.sleep.IncDecSleepValue();
		}
	}
}
