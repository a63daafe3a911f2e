/*
 * Handles clicks on the character's foot while the shop is closed. When no listed panel or bath,
 * sleep, bedroom or other blocking state is active, a click raises the play value and plays a kick
 * whose variant alternates through the Udarci parameter. In the bedroom it plays a separate foot
 * animation instead. Each kick also holds MikControl.udarac true for five seconds.
 */
using UnityEngine;
using System.Collections;



// Skripta za noge
public class touchFoot : MonoBehaviour {
	
	public int Brojac;
	
	public void Start()
	{	
		// Starting at -1 makes the first click raise it to 0, so the kicks go 0, 1, 0, 1.
		Brojac = -1;
	}
	
	
	
	// Kada se pritisne na nogu, podize se brojac za noge, animira noga i poziva se korutina Stop
	public void OnMouseDown()
	{
		if(! Managers.Room.ShopPanel.activeInHierarchy)
		{
		if(! Managers.Room.OdgledaoVideoPanel.activeInHierarchy && ! Managers.Room.WcShowerCamera.activeInHierarchy)
		{
			if(! Managers.Player.anim.GetCurrentAnimatorStateInfo(0).IsName("nastavak wc izlazi")
				&&  ! Managers.Player.wc.numberTwo)
			{
				if(! Managers.Player.anim.GetCurrentAnimatorStateInfo(0).IsName("WcIzlazi")
					&& Soap.KOlkoBalonceta == 0 && ! Managers.Room.Age.activeInHierarchy
					&& Managers.Room.Age1 == 0 && Managers.Player.isAwake && ! Managers.Room.BedRoom.activeInHierarchy
					&& ! Xylophone.IsOpenXyl && ! Managers.Room.Kitchen.activeInHierarchy  && ! Managers.Room.Kitchen.activeInHierarchy
					)
				{
					if(! Managers.Player.anim.GetCurrentAnimatorStateInfo(0).IsName("SapunjaSe") && ! Managers.Room.Presvlacenje1.activeInHierarchy
						&& ! Managers.Room.InterStitial.activeInHierarchy)
					{
						Managers.Player.play.IncPlayValue();
						Brojac ++; 
						if(Brojac > 1)
						{ 
							Brojac = 0; 
						}
						Managers.Player.anim.Play("UdaracNogaLeva");
						Managers.Player.anim.SetInteger("Udarci",Brojac);
						// Stopping first restarts the five-second window on each kick, so an
						// earlier Stop cannot clear udarac early.
						StopCoroutine("Stop");
						StartCoroutine("Stop");
					}
				}
			}
		}	
		if(Managers.Room.BedRoom.activeInHierarchy && ! Managers.Room.SettingsSoba.activeInHierarchy && Managers.Player.isAwake 
			&& ! Managers.Room.InterStitial.activeInHierarchy )
		{
					Managers.Player.anim.Play("sp noga l");
		}
		}
	}
	
	
	// Korutina pravi razmak od prekida za noge i instrukcione panele
	private IEnumerator Stop()
	{
		MikControl.udarac = true;
		yield return new WaitForSeconds(5);
		MikControl.udarac = false;
	}
}
