/*
 * Handles clicks on this object by playing a kick animation on the player, but only when no
 * overlay panel, washroom or soap state, or other blocking condition is active; in the bedroom it
 * plays a different leg animation instead. Each kick also raises the play value, alternates an
 * animator integer between 0 and 1, and sets a shared flag on MikControl for five seconds through
 * a restartable coroutine.
 */
using UnityEngine;
using System.Collections;

public class foottouchl : MonoBehaviour {
    private CharacterSoundPlayer Sound;
    public int Brojac;
	public void Start ()
	{
        // Starts at -1 so the first click's increment yields 0.
        Brojac = -1;
	}




	public void OnMouseDown () {
        
        if ( !Managers.Room.ShopPanel.activeInHierarchy && !Managers.Room.OdgledaoVideoPanel.activeInHierarchy && !Managers.Room.WcShowerCamera.activeInHierarchy) {


            if (Managers.Player.anim.GetCurrentAnimatorStateInfo(0).IsName("nastavak wc izlazi") == false && Managers.Player.wc.numberTwo == false ) {

                if (Managers.Player.anim.GetCurrentAnimatorStateInfo(0).IsName("WcIzlazi") == false && Soap.KOlkoBalonceta == 0 && Managers.Room.SettingsSoba.activeInHierarchy == false && Managers.Room.Age.activeInHierarchy == false && Managers.Room.InterStitial.activeInHierarchy == false && Managers.Room.Age1 == 0 && Managers.Player.isAwake && !Xylophone.IsOpenXyl && !Managers.Room.Kitchen.activeInHierarchy) {


                    if (Managers.Player.anim.GetCurrentAnimatorStateInfo(0).IsName("SapunjaSe") == false) {

                        if (Managers.Room.BedRoom.activeInHierarchy == false && Managers.Room.Presvlacenje1.activeInHierarchy == false) {
                            Managers.Player.play.IncPlayValue();

                               Brojac ++ ;
                               // Wraps the counter so successive kicks give 0, 1, 0, 1 and so on.
                               if (Brojac > 1) 
                               {
                                  Brojac = 0;
                               }

                            Managers.Player.anim.Play("UdaracNogaDesna");
                            Managers.Player.anim.SetInteger("Udarci",Brojac);
                            // Stopping first restarts the five-second window on each kick, so an
                            // earlier timer cannot clear the flag early.
                            StopCoroutine("Stop");
                            StartCoroutine("Stop");
                        }

                        else if (Managers.Room.BedRoom.activeInHierarchy && Managers.Player.isAwake && !Managers.Room.InterStitial.activeInHierarchy) {
                            Managers.Player.anim.Play("sp noga d");

                        }
                    }
                }
            }
        }

  



	}
    IEnumerator Stop() {
        MikControl.udarac = true;
       yield return new WaitForSeconds(5f);
        MikControl.udarac = false;
    }
}
