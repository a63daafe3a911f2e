/*
 * Counts taps on the head into a combo stored in the animator integer "glavaUdarac". Each release
 * in an awake, unblocked state plays "UdaracGlava" and raises the count, and the third quick tap
 * sets the final value. Update resets the combo once more than Granica seconds pass without a
 * release. While asleep in the bedroom, a press plays "sp udarac" instead.
 */
using UnityEngine;
using System.Collections;

public class HeadTouch : MonoBehaviour {
	int _cnt;
	int _cntMax;
	float Timer;
	float Granica = .7f;
	private int udaracPada;
	private float Brojac;
	private float Timer1;
	public void Start()
	{
		Managers.Player.anim.SetInteger("glavaUdarac", -1);

	}
	void Update()
	{
		// Timer grows every frame except the one where button 0 is released, and OnMouseUp zeroes
		// it. Taps must therefore come within 0.7 seconds to keep the combo.
		if (!(Input.GetMouseButtonUp (0))) {
			Timer += Time.deltaTime;
		}
		if (Timer > Granica) {
				Managers.Player.anim.SetInteger ("glavaUdarac", -1);
				_cnt = -1;
				Brojac = 0;
		}
	}

	public void OnMouseDown()
	{
		if (!Managers.Room.ShopPanel.activeInHierarchy) {
					if (!Managers.Player.isAwake && Managers.Room.BedRoom.activeInHierarchy) {

						Managers.Player.anim.Play ("sp udarac");
					}
		}
	}

	public void OnMouseUp()
	{
		if (!Managers.Room.ShopPanel.activeInHierarchy) {
			Timer = 0;

			StartCoroutine ("Stop");

			// The count is read back from the animator, so Update's reset to -1 carries over here.
			_cnt = Managers.Player.anim.GetInteger ("glavaUdarac");
			if (Brojac > 2) {
				_cnt = -1;
				Brojac = 0;
			} else {
				Brojac = 0;
			}
				if (Managers.Player.isAwake && !Managers.Room.SettingsSoba.activeInHierarchy && !Managers.Room.Presvlacenje1.activeInHierarchy && !Managers.Room.odgledaoNapitakSpavanje.activeInHierarchy &&
				    !Managers.Room.InterStitial.activeInHierarchy && Soap.KOlkoBalonceta == 0 && !Managers.Room.WcShowerCamera.activeInHierarchy) {
					if (!Managers.Player.anim.GetCurrentAnimatorStateInfo (0).IsName ("nastavak wc izlazi") && !Managers.Player.wc.numberTwo) {
						if (!Managers.Player.anim.GetCurrentAnimatorStateInfo (0).IsName ("WcIzlazi")) {

								if (!Managers.Room.BedRoom.activeInHierarchy) {
									Managers.Player.play.IncPlayValue ();
									Managers.Player.anim.Play ("UdaracGlava");
									_cnt++;
									// Starting from -1, the first tap gives 0, the second 1 and
									// the third 2. At 2, outside the kitchen and WC, the animator
									// gets 2 and the count returns to -1; in the kitchen or WC it
									// is set to 0.
									if (_cnt > 1) {
										if (Brojac > 1) {
											Managers.Player.anim.SetInteger ("glavaUdarac", _cnt);
											_cnt = -1;
										} else if (!Managers.Room.Kitchen.activeInHierarchy) {
											if (!Managers.Room.WC.activeInHierarchy) {
												Managers.Player.anim.SetInteger ("glavaUdarac", 2);
												Managers.Player.anim.SetInteger ("udaracGlavaInteger", CharacterSoundPlayer.udaracPada);
												_cnt = -1;
											} else {
												_cnt = 0;
												Managers.Player.anim.SetInteger ("glavaUdarac", 0);
											}
										} else {
											_cnt = 0;
											Managers.Player.anim.SetInteger ("glavaUdarac", 0);
										}
										Brojac = 0;
									} else {
										Managers.Player.anim.SetInteger ("glavaUdarac", _cnt);
									}
								} else if (Managers.Room.Kitchen.activeInHierarchy) {
									_cnt++;

								} else if (Managers.Room.BedRoom.activeInHierarchy && Managers.Player.isAwake && !Managers.Room.InterStitial.activeInHierarchy) {
									Managers.Player.anim.Play ("sp glava");
								}

							MikControl.udarac = true;
							StartCoroutine ("Stop");
						}
					}
				}
			}
		}

	IEnumerator Stop()
	{
		MikControl.udarac = true;
		yield return new WaitForSeconds (5f);
		MikControl.udarac = false;
	}


}
