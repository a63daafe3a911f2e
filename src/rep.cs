using UnityEngine;
using System.Collections;


// Skripta za rep lika
public class rep : MonoBehaviour {
	



	private CharacterSoundPlayer Sound;



	// Kada se pritisne na Rep, podize se brojac za rep, animira rep i poziva se korutina Stop
	public void OnMouseDown()
	{
		// The tail reacts only when no panel, room or toilet animation is active, there are no
		// soap bubbles, and the pet is awake.
		if(! Managers.Room.OdgledaoVideoPanel.activeInHierarchy && ! Managers.Room.WcShowerCamera.activeInHierarchy)
		{
			if(! Managers.Player.anim.GetCurrentAnimatorStateInfo(0).IsName("nastavak wc izlazi")
				&&  ! Managers.Player.wc.numberTwo)
			{
				if(! Managers.Player.anim.GetCurrentAnimatorStateInfo(0).IsName("WcIzlazi")
					&& Soap.KOlkoBalonceta == 0 && ! Managers.Room.SettingsSoba.activeInHierarchy && ! Managers.Room.Age.activeInHierarchy
					&& ! Managers.Room.InterStitial.activeInHierarchy && Managers.Room.Age1 == 0 && Managers.Player.isAwake && ! Xylophone.IsOpenXyl && ! Managers.Room.Kitchen.activeInHierarchy)
				{
					
					if(! Managers.Player.anim.GetCurrentAnimatorStateInfo(0).IsName("SapunjaSe") && ! Managers.Room.BedRoom.activeInHierarchy
						&& ! Managers.Room.Presvlacenje1.activeInHierarchy)
					{
						Managers.Player.play.IncPlayValue();
						Managers.Player.anim.Play("Rep");
						// Started by name, so it can also be stopped by name.
						StopCoroutine("Stop");
						StartCoroutine("Stop");
					}
				}
			}
		}
	}
	
	
	
	// Korutina pravi razmak od prekida za rep i instrukcione panele
	private IEnumerator Stop()
	{
		// MikControl.udarac stays true for 5 seconds after each tail tap.
		MikControl.udarac = true;
		yield return new WaitForSeconds(5);
		MikControl.udarac = false;
	}
}
