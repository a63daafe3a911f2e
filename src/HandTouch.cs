/*
 * A tap on the hand plays "2_2_brani_se" while the character is awake, the bedroom and kitchen are
 * inactive and the guitar is closed. Two seconds later it shows Grebe, positioned for the living
 * room or the WC. If neither room is active by then, Grebe is left unchanged.
 */
using UnityEngine;
using System.Collections;

public class HandTouch : MonoBehaviour {
	public GameObject Grebe;
	void OnStart()
	{

	}

	public void OnMouseDown()
	{
		if (Managers.Player.isAwake && !Managers.Room.BedRoom.activeInHierarchy && !PlayGuitar.isOpen && !Managers.Room.Kitchen.activeInHierarchy)
		{
			StartCoroutine(GrebeStart(2));
			Managers.Player.anim.Play("2_2_brani_se");
		}
	}

	IEnumerator GrebeStart(float time)
	{
		yield return new WaitForSeconds(time);
		if (Managers.Room.livingRoom.activeInHierarchy) {
			Grebe.SetActive (true);
			Grebe.GetComponent<RectTransform> ().localPosition = new Vector3 (-170, -280,0);
		} else if (Managers.Room.WC.activeInHierarchy) {
			Grebe.SetActive (true);
			Grebe.GetComponent<RectTransform> ().localPosition = new Vector3 (-170, -260,0);
		}
					}

}
