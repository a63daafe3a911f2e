/*
 * Handles the settings screen's buttons: opening and leaving it with a click sound and a room
 * change, and opening fixed store or web pages through Application.OpenURL. Leaving also shows the
 * banner ad again and clears MikControl.settingsOpen. That flag makes MikControl end the
 * microphone and replay Idle every frame while it is true.
 */
using LitJson;
using UnityEngine;
using UnityEngine.UI;
using System.Xml;       //reading XML
using System.IO;        //reading file
using UnityEngine.SceneManagement;
using UnityEngine.Purchasing;




public class Settings : MonoBehaviour {


    public void OpenSet()
    {
        
        Managers.Room.GlobalAudioSource.clip = Managers.Room.NexTRoom;
        Managers.Room.GlobalAudioSource.Play();

        Managers.Room.gotoSettings();

    }

    public void QuitSettings()
    {
        Managers.Room.GlobalAudioSource.clip = Managers.Room.Boing;
        Managers.Room.GlobalAudioSource.Play();
        adsUnity.ShowBanner();
        Managers.Room.goToLivingRoom();
        // Until this is false, MikControl.Stop ends the microphone and plays Idle on every frame.
        MikControl.settingsOpen = false;
    }


    public void EllaPromotion()
    {
        // Store-scheme addresses like this one are resolved by an installed store app. The link
        // methods below differ only in the address they pass; apart from MoreGames, which also
        // plays the click sound, none touches game state.
        Application.OpenURL("market://details?id=com.ella.my.best.friend");
    }

    public void InaandTommy()
    {

        Application.OpenURL("market://details?id=com.inna.and.tommy");
    }

    public void MoreGames()
    {
        Managers.Room.GlobalAudioSource.clip = Managers.Room.Boing;
        Managers.Room.GlobalAudioSource.Play();
        // Unlike the store-scheme links, this is an https address, so it opens in a browser or in
        // whatever app claims the link.
        Application.OpenURL("https://play.google.com/store/apps/dev?id=1234567890123456789");
    }

    public void DinoRoss()
    {
        Application.OpenURL("market://details?id=com.dinosaur.talking.game");
    }

    public void Lily1()
    {
        Application.OpenURL("market://details?id=com.lily.tallking.game");
    }

    public void OpenPanda()
    {
        Application.OpenURL("market://details?id=com.panda.tallking.game");
    }

    public void LilyPro()
    {
        Application.OpenURL("market://details?id=com.lily2.tallking.game.pro");
    }

    public void Lily2()
    {
        Application.OpenURL("market://details?id=com.lily2.tallking.game");
    }

    public void Izzy()
    {
        Application.OpenURL("market://details?id=com.lily2.tallking.game");
    }

    public void TommyOpen()
    {
        Application.OpenURL("market://details?id=com.tommy.talking.game");
    }

    public void BobOpen()
    {
        Application.OpenURL("market://details?id=com.bob.tallking.game");
    }

    public void Bob2Open()
    {
        Application.OpenURL("market://details?id=com.mytalking.catbob");
    }

    public void InnaOpen()
    {
        Application.OpenURL("market://details?id=com.inna.talking.game");
    }

    public void GrummpyOpen()
    {
        Application.OpenURL("market://details?id=com.grumpy.talking.game");
    }

    public void JackOpen()
    {
        Application.OpenURL("market://details?id=com.jack.talking.game");
    }

    public void Kuce()
    {
        Application.OpenURL("market://details?id=com.buddy.talking.game");
    }

    public void Privacy()
    {
        Application.OpenURL("https://privacy-policy.example/");
    }

    //SETTTINGSSSSSSS 

    public void BobOpenSettings()
    {
        // Opens the same address as BobOpen, just as GrummpyOpenSettings and KuceSettings match
        // GrummpyOpen and Kuce, so a changed listing must be updated in both handlers of each
        // pair.
        Application.OpenURL("market://details?id=com.bob.tallking.game");
    }

    public void GrummpyOpenSettings()
    {
        Application.OpenURL("market://details?id=com.grumpy.talking.game");
    }

  
    public void KuceSettings()
    {
        Application.OpenURL("market://details?id=com.buddy.talking.game");
    }

    public void BellaSettings()
    {
        Application.OpenURL("market://details?id=com.jimmy.talking.game");
    }


    public void BellaOpen()
    {
        Application.OpenURL("market://details?id=com.bella.talking.game");
    }

}
