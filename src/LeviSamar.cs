/*
 * While dragged, plays "5_21_kad_se_udari_na_levo_N" if the character is awake and the guitar is
 * closed.
 */
using UnityEngine;

public class LeviSamar : MonoBehaviour {
	public GameObject SoapClones;

	public void OnMouseDrag()
	{
		if (Managers.Player.isAwake && !PlayGuitar.isOpen) {
			Managers.Player.anim.Play ("5_21_kad_se_udari_na_levo_N");
		}
	}
}
