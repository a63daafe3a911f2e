/*
 * Runs a gift box. Enabling it re-arms its collider and may play a gift animation. A click opens
 * the Gift1 panel with a sound and moves the character to the pause position. NoPress or
 * ShowVideo1 close the panel and return to whichever room is active. OnEnable, WaithPaket and
 * ShowVideo1 share dalAnim and Broji to decide which gift animation plays. Each opening holds
 * MikControl.udarac true for two seconds.
 */
using UnityEngine;
using System.Collections;

public class Gift : MonoBehaviour {
	public GameObject Gift1;
	public BoxCollider Kocka;
	private Vector2 CurrentPosition;
	private Vector3 mainCam;
	public GameObject CameraMrda;
	private bool dalAnim;
	private int Broji;

	void OnEnable()
	{
		Kocka.enabled = true;
		Gift1.SetActive(false);
		// The animation coroutine runs only while dalAnim is false. WaithPaket sets it true, so
		// later enables skip the animation until ShowVideo1 clears the flag.
		if (!dalAnim) {
			StartCoroutine("WaithPaket");
			Debug.Log ("OVDEEE");
		}
	}
	public void OnMouseDown()
	{
		// Clicks do nothing until the "firstLaunch" key exists.
		if (!PlayerPrefs.HasKey ("firstLaunch")) {

		} else {
			if (!Managers.Room.InterStitial.activeInHierarchy && !Managers.Room.ShopPanel.activeInHierarchy && !Managers.Room.SettingsSoba.activeInHierarchy) {
				Otvori ("Dnevna");
			}
		}
	}

	public void Otvori(string ime)
	{
		// Opening is refused while the interstitial object, the level-up canvas or the quit panel
		// is active.
		if (!Managers.Room.InterStitial.activeInHierarchy && !Managers.Level.levelUpCanvas.activeInHierarchy && !Managers.Room.QuitPanel.activeInHierarchy) {
			StartCoroutine ("Stop");

			Managers.Player.anim.Play ("Settings");
			Managers.Room.GlobalAudioSource.clip = Managers.Room.ShowerCurtainClose;
			Managers.Room.GlobalAudioSource.Play ();
			// Disabling Kocka stops further clicks reaching the gift while the panel is open.
			// NoPress, ShowVideo1 and OnEnable turn it back on.
			Kocka.enabled = false;
			Gift1.SetActive (true);
			Managers.Room.Character.transform.position = Managers.Room.PausePosition;
			Managers.Room.OpenPause = true;

		}

}
	IEnumerator WaithPaket()
	{
		yield return new WaitForSeconds (0.5f);
		Broji++;
		// Broji alternates the animations. A run that brings it to 1 plays GiftAnim; the next
		// brings it to 2, resets it to 0 and plays GiftAnim1.
		if (Broji == 1) {
			Managers.Player.anim.Play ("GiftAnim");
		} else if (Broji > 1) {
			Broji = 0;
			Managers.Player.anim.Play ("GiftAnim1");
		}
		dalAnim = true;
	}
	public void NoPress()
	{
		// Only one room branch runs, tested in the order: living room, bedroom, second living
		// room. The living room branch is skipped while the level-up canvas shows.
		if (Managers.Room.livingRoom.activeInHierarchy && !Managers.Level.levelUpCanvas.activeInHierarchy) {
			if (MicControlC.IsSound) {

			}

			Gift1.SetActive (false);
			Managers.Room.OpenPause = false;
			Managers.Room.goToLivingRoom ();
			StartCoroutine ("WaithCollider");
		} else if (Managers.Room.BedRoom.activeInHierarchy) {
			Gift1.SetActive (false);
			Managers.Room.OpenPause = false;
			Managers.Room.goToBedRoom ();
			StartCoroutine ("WaithCollider");
		} else if (Managers.Room.LivingRoom2.activeInHierarchy) {
			Gift1.SetActive (false);
			Managers.Room.OpenPause = false;
			Managers.Room.GoToLivingRoom2 ();
			StartCoroutine ("WaithCollider");
		}

	}

	public void ShowVideo1()
	{
		dalAnim = false;
		Kocka.enabled = true;
		adsUnity.ShowRewardVide0 ("MainScena");
		Gift1.SetActive (false);

		// These are separate ifs, not else-ifs, so each check sees the room state left by any room
		// change made in the branch above it.
		if (Managers.Room.livingRoom.activeInHierarchy && !Managers.Level.levelUpCanvas.activeInHierarchy) {

					Managers.Room.mixer.SetFloat ("MasterVolume", -3.2f);

						Kocka.enabled = true;
						Managers.Room.Character.SetActive (true);

					Managers.Room.OpenPause = false;
					Managers.Room.goToLivingRoom ();
		}

		if (Managers.Room.LivingRoom2.activeInHierarchy) {
					Managers.Room.mixer.SetFloat ("MasterVolume", -3.2f);

						Kocka.enabled = true;
						Managers.Room.Character.SetActive (true);

					Managers.Room.OpenPause = false;
					Managers.Room.GoToLivingRoom2 ();
				}
		if (Managers.Room.BedRoom.activeInHierarchy && !Managers.Level.levelUpCanvas.activeInHierarchy) {
				 Managers.Room.mixer.SetFloat ("MasterVolume", -3.2f);
				Kocka.enabled = true;
				Managers.Room.Character.SetActive (true);

					Managers.Room.OpenPause = false;
					Managers.Room.LoadLastRoom ();
					Managers.Room.Character.transform.localPosition = new Vector3 (-0.103f, 0.138f, 0.592f);
		}
	}
	IEnumerator WaithCollider()
	{
		// A zero-second wait defers re-enabling the collider to a later frame. The collider stays
		// off if the level-up canvas is showing by then.
		yield return new WaitForSeconds (0f);
		if (!Managers.Level.levelUpCanvas.activeInHierarchy) {
			Kocka.enabled = true;
		}

	}

	IEnumerator Stop()
	{
		MikControl.udarac = true;
		yield return new WaitForSeconds (2f);
		MikControl.udarac = false;
	}

}
