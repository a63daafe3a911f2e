/*
 * Toggles the lamp when this object is clicked, but only once the firstLaunch key exists in
 * PlayerPrefs and while no arrangement mode or listed panel is active.
 */
using UnityEngine;

public class palilampu : MonoBehaviour {
	void OnMouseDown()
	{
		if(PlayerPrefs.HasKey("firstLaunch"))
		{
			if(! Managers.Arrangement.isActiveArrangment && !Managers.Room.ShopPanel.activeInHierarchy &&
				!Managers.Level.levelUpCanvas.activeInHierarchy && !Managers.Level.levelUpCanvas.activeInHierarchy && !Managers.Room.QuitPanel.activeInHierarchy
				&& ! Managers.Room.SettingsSoba.activeInHierarchy && ! Managers.Room.Age.activeInHierarchy && ! Managers.Room.InterStitial.activeInHierarchy
				 && ! Managers.Room.rateMenu.activeInHierarchy)
			{
				Debug.Log("PodjeLampa");
				// Looks the lamp up by name on each click and sends it Toggle.
				GameObject.Find("lamp").gameObject.SendMessage("Toggle");
			}	
		}
	}
}
