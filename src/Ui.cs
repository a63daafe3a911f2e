/*
 * Runs the shop panel. Opening it hides the banner ad, plays the Arrangment animation and disables
 * the character's four tap colliders. Closing reverses that, then after a short delay puts the
 * character back in the pose, position and button layout that fit the active room. The static
 * OpenPanel flag is true from a successful open until CloseMain. A purchase path hides the shop
 * and shows the amount from the static KolkoPare, and its close button runs the same full close
 * sequence.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Audio;



public class Ui : MonoBehaviour
{
    public AudioMixer mixer;
    public GameObject ShopPanelMain;
    public GameObject BuyCoinsPanel;
    public GameObject SettingsButton;
    public static string KolkoPare;
    public Text PareKupioText;

    public GameObject Icons;
    public GameObject OpenBuyCoinsPanel;
    public GameObject Rooms;
    public Xylophone xili { get; private set; }

    /// <summary>
    /// Set by OpenShop when the shop opens and cleared by CloseMain; being static, it can be read
    /// as Ui.OpenPanel.
    /// </summary>
    public static bool OpenPanel;
    public bool freecoinsbool;
    public bool buycoinspanelbool;

    private void Start()
    {
      
    
   
        OpenPanel = false;
        freecoinsbool = false;
        buycoinspanelbool = false;
    }


    public void OpenShop()
    {
        adsUnity.HideBanner();
     

        // With no firstLaunch key, the method only hides the banner. The shop opens only once that
        // key exists and ImaProdaja equals Da, which is also the default when ImaProdaja is
        // missing.
        if (!PlayerPrefs.HasKey("firstLaunch"))
        {

          


        }


        else
        {
          
            Managers.Player.anim.Play("Arrangment");

            string P1 = PlayerPrefs.GetString("ImaProdaja", "Da");


            if (P1.Equals("Da"))
            {
                Debug.Log("ImaProdaja!!!!!!!!!");
                adsUnity.HideBanner();
                Managers.Room.ShopPanel.SetActive(true);
                adsUnity.HideBanner();
                freecoinsbool = true;
                OpenPanel = true;
                // Disables the head, eat, play and foot colliders so taps on them do nothing while
                // the panel is up; CloseMain re-enables all four.
                Managers.Room.headCollider.SetActive(false);
                Managers.Room.eatCollider.SetActive(false);
                Managers.Room.playCollider.SetActive(false);
                Managers.Room.footCollider.SetActive(false);
                StartCoroutine("gasiBaner");

            }
            else
            {
                Debug.Log("NemaProdaja!!!!!!!");

          
            }





        }
    }
    IEnumerator gasiBaner()
    {
        // Repeats the banner hide 0.87 seconds after opening, on top of the two immediate calls in
        // OpenShop.
        yield return new WaitForSeconds(0.87f);
        adsUnity.HideBanner();
    }



    public void OpenFree()
    {
        freecoinsbool = true;
    }

    public void OpenBuy()
    {
        buycoinspanelbool = true;

    }

    public void CloseBUYfree()
    {
        adsUnity.ShowBanner();
        ShopPanelMain.SetActive(false);
        CloseMain();
      

    }


    public void CloseMain()
    {
        OpenPanel = false;
        Managers.Room.headCollider.SetActive(true);
        Managers.Room.eatCollider.SetActive(true);
        Managers.Room.playCollider.SetActive(true);
        Managers.Room.footCollider.SetActive(true);
        SettingsButton.SetActive(true);

        Managers.Room.ShopPanel.SetActive(false);
        // Close restores the scene after 0.05 seconds, so anything that changes rooms or
        // arrangement mode in that window changes which branches run.
        StartCoroutine(Close(0.05f));

    }




    /// <summary>
    /// The checks below are separate ifs, not else-ifs, so later blocks override earlier ones.
    /// Example: in the living room with arrangement active, the living-room block first sets Idle,
    /// PausePosition and visible buttons. The last block then switches to Arrangment and hides
    /// ButonsMain, leaving the character at PausePosition in the Arrangment pose.
    /// </summary>
    IEnumerator Close(float time)
    {
        yield return new WaitForSeconds(time);

        // These two checks are complements: ButonsMain is shown unless Presvlacenje1 is active, in
        // which case the character moves to CharacterPresvlacenjePos and the buttons are hidden.
        if (!Managers.Room.Presvlacenje1.activeInHierarchy)
        {
            Managers.Room.ButonsMain.SetActive(true);
        }

        if (Managers.Room.Presvlacenje1.activeInHierarchy)
        {

            Managers.Player.anim.Play("Arrangment");
            Managers.Room.Character.transform.position = Managers.Room.CharacterPresvlacenjePos;
            Debug.Log("Presvlacenje pozicija");

            Managers.Room.ButonsMain.SetActive(false);

        }


        if (Managers.Room.livingRoom.activeInHierarchy)
        {
            if (!Managers.Arrangement.isActiveArrangment)
            {
                Managers.Player.anim.Play("Idle");
                Managers.Room.Character.transform.position = Managers.Room.CharacterLivingRoomPostion;
                Debug.Log("livingRoom pozicija");
                Managers.Room.ButonsMain.SetActive(true);
            }
            else
            {
                Managers.Player.anim.Play("Idle");
                Managers.Room.Character.transform.position = Managers.Room.PausePosition;
                Debug.Log("PausePosition pozicija");
                Managers.Room.ButonsMain.SetActive(true);
            }


        }


        if (Managers.Room.Kitchen.activeInHierarchy)
        {

            if (!Managers.Arrangement.isActiveArrangment)
            {
                Managers.Player.anim.Play("Idle");
                Managers.Room.Character.transform.position = Managers.Room.CharacterKitchenPostion;
                Debug.Log("CharacterKitchenPostion");
                Managers.Room.ButonsMain.SetActive(true);
            }
            else
            {
                Managers.Player.anim.Play("Idle");
                Managers.Room.Character.transform.position = Managers.Room.PausePosition;
                Debug.Log("PausePosition pozicija");
                Managers.Room.ButonsMain.SetActive(true);
            }
        }


        if (Managers.Room.WC.activeInHierarchy)
        {
            if (!Managers.Arrangement.isActiveArrangment)
            {
                Managers.Player.anim.Play("Idle");
                Managers.Room.Character.transform.position = Managers.Room.CharacterWCPostion;
                Debug.Log("CharacterWCPostion");
                Managers.Room.ButonsMain.SetActive(true);
            }
            else
            {
                Managers.Player.anim.Play("Idle");
                Managers.Room.Character.transform.position = Managers.Room.PausePosition;
                Debug.Log("PausePosition pozicija");
                Managers.Room.ButonsMain.SetActive(true);
            }


        }
        
        // The Halloween layout is restored entirely by gotoHalloween, not set here.
        if (Managers.Room.Halloween.activeInHierarchy)
        {
            Managers.Room.gotoHalloween();

        }


        if (Managers.Room.BedRoom.activeInHierarchy)
        {
            if (Managers.Arrangement.isActiveArrangment)
            {
                Debug.Log("ShopPanel");
                Managers.Room.ButonsMain.SetActive(false);
            }
            else if (!Managers.Arrangement.isActiveArrangment)
            {

                if (Managers.Player.isAwake)
                {

                    Debug.Log("OVDESPAVA");
                  
                    Managers.Room.Character.transform.position = Managers.Room.CharacterBedRoomPostion;
                    // Only the bedroom branch also resets rotation, converting the stored Euler
                    // angles with Quaternion.Euler; isAwake only chooses between the
                    // SpavacaIdleBudan and SpavaSoba animations.
                    Managers.Room.Character.transform.rotation = Quaternion.Euler(Managers.Room.CharacterBedRoomRotation);
                    Managers.Player.anim.Play("SpavacaIdleBudan");
                    Managers.Room.ButonsMain.SetActive(true);
                }
                else
                {
                    Debug.Log("OVDESPAVA1");
                    Managers.Room.Character.transform.position = Managers.Room.CharacterBedRoomPostion;
                    Managers.Room.Character.transform.rotation = Quaternion.Euler(Managers.Room.CharacterBedRoomRotation);
                    Managers.Player.anim.Play("SpavaSoba");
                    Managers.Room.ButonsMain.SetActive(true);
                }

            }
        }


        // Runs last, so arrangement mode overrides every room branch above.
        if (Managers.Arrangement.isActiveArrangment)
        {
     
            Debug.Log("Gasi Hud");

            Managers.Player.anim.Play("Arrangment");
            Managers.Room.ButonsMain.SetActive(false);
        }

    }

    public void KupioInap()
    {

        // Moves the character to PausePosition before showing the PareKupio popup; the text shows
        // whatever KolkoPare holds at this moment.
        Managers.Room.Character.transform.position = Managers.Room.PausePosition;

        ShopPanelMain.SetActive(false);
        PareKupioText.text = KolkoPare;
        Managers.Room.PareKupio.SetActive(true);
    }

    public void Close1()
    {
        Managers.Room.PareKupio.SetActive(false);
        // Goes through CloseBUYfree, so closing the popup also shows the banner and restores the
        // colliders, buttons and room pose.
        CloseBUYfree();
    }





}
