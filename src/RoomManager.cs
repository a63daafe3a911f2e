using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;
using System.Xml.Serialization;

/// <summary>
/// Reached through Managers.Room by this class itself and, going by the rest of the code, by other
/// managers. Startup has to run before the room methods, because it fills _anim and
/// currentArrangementCanvas and schedules the first room restore.
/// </summary>
public class RoomManager : MonoBehaviour, IGameManager
{
    /// <summary>
    /// Set to ManagerStatus.Started both in Startup and at every TutorijalMainFunc call. The setter
    /// is private, so only this class changes it.
    /// </summary>
    public ManagerStatus status { get; private set; }
    public adsUnity ads { get; private set; }
    public GameObject ShopPanel;
    public GameObject PareKupio;
    public GameObject SenkaGO;
    public GameObject CharacterHellowen;
    public MalaVelikaPolozaj PolozajKujna { get; private set; }
    public Xylophone Xili { get; private set; }
    public InstantiateItems Ins { get; private set; }
    /// <summary>
    /// True only after the main branch of goToBedRoom. The living room, kitchen, WC and supermarket
    /// paths set it false, while settings, mini-games and dressing leave it unchanged.
    /// </summary>
    public bool isInBedRoom { get; private set; }
    public BoxCollider Lamp;
    public GameObject ZvukKolajder;

    /// <summary>
    /// Cleared when goToWC seats the character on the toilet and set when the character leaves it.
    /// blinkaj reads it on the next WC entry.
    /// </summary>
    public bool blinkafterwc = false;
    public ParticleSystem blink, blink1;

    public GameObject Hallowenicon;
    /// <summary>
    /// With the flag clear, both particle systems stop emitting. With it set, emission turns on
    /// only after the tutorial has ended ("firstLaunch" present); during the tutorial a set flag
    /// leaves emission as it was.
    /// </summary>
    public void blinkaj()
    {
        if (!blinkafterwc)
        {
            blink.enableEmission = false;
            blink1.enableEmission = false; 
        }
        else if (PlayerPrefs.HasKey("firstLaunch"))
        {
            blink.enableEmission = true;
            blink1.enableEmission = true; 
        }
    }

    public bool KliknuDnevnu = false;
    public bool KliknuKujnu = false;
    public bool KliknuWc = false;
    public bool KliknuSpavaca = false;
    public GameObject Kupovina;

    public GameObject Wccanvas;

    public bool KliknuoGarderoba = false;

    public GameObject playPercentage;
    public GameObject eatPercentage;
    public GameObject wcPercentage;
    public GameObject sleepPercentage;

    public GameObject playPercentButton;
    public GameObject eatPercentButton;
    public GameObject wcPercentButton;
    public GameObject sleepPercentButton;


    public GameObject FloatNotifBar;
    /// <summary>
    /// Holds the PlayerPrefs string "imaFloatingIcon" (default "false"). gotoSettings shows
    /// FloatNotifBar only when it equals "true".
    /// </summary>
    string FloatIma;
    public GameObject KujnaBiraj;
    public AudioClip Boing;

    public ParticleSystem Partikal1;

    public Animator Vrata;

    public Animator Wcpadajuci;

    public GameObject SkipButton;

    public Toggle PrekidacSpavaca;

    public AudioSource TutorijalMuzika;

    public GameObject PlusPrst;

    public GameObject Canvasdnevna, Canvaswc, Canvasspavaca;

    public GameObject PrstMaziSe;
    public GameObject PrstSpavacaDugme;

    public GameObject PrstPlay;
    public GameObject PrstEat;


    public GameObject PrstWc;



    public GameObject PrstSleep;


    public GameObject MiniGameIconica;
    public GameObject CetkaIkonica;
    public GameObject GarderobaIkonica;
    public GameObject ReklamaIkonicaDnevna;
    public GameObject SettingsIkonicaDnevna;
    public GameObject ReklamaIkonicaKujna;
    public GameObject CetkaIkonicaKujna;
    public GameObject CetkaWc;
    public GameObject FriziderIkonicaKujna;
    public GameObject ReklamaIkonicaWc;
    public GameObject Sundjer;
    public GameObject Kanta;
    public GameObject Tus;
    public GameObject CetkaSpavaca;
    public GameObject ReklamaSpavaca;
    public GameObject levelIcon;
    public GameObject PlayIcon;
    public GameObject EatIcon;
    public GameObject WcIcon;
    public GameObject SleepIcon;



    /// <summary>
    /// The tutorial stage, 0 to 5, mirrored in PlayerPrefs "TutKorak" so a restart resumes at the
    /// same stage. TutorijalMainFunc sends any value outside 0–5 to Korak0.
    /// </summary>
    public int TutorijalKorak;
    /// <summary>
    /// Set to 1 only by Skip.
    /// </summary>
    public int GotovTutorijal;

    public GameObject ShowLoading;
    public GameObject Splash;
    public GameObject IkonicaReklamaSpavaca;

    public GameObject PozicijadesnoKujna, PozicijalevoKujna, PozicijacentarKujna;
    public GameObject Hrana1, Hrana2, Hrana3;
    public UnityEngine.Audio.AudioMixer mixer;
    /// <summary>
    /// Refilled from a tag search on every DestroyFoam or DestroyNaUdarac call, so it holds only
    /// the bubbles active at that moment.
    /// </summary>
    GameObject[] Sapunica1;

    public GameObject InterStitial;
    public GameObject Age;
    public GameObject odgledaoNapitakSpavanje;
    public GameObject PresvlacenjeIkonica;
    public GameObject Presvlacenje1;
    public GameObject NapitakReklama;
    public GameObject NapitakPare;

    public GameObject ButonsMain;
    /// <summary>
    /// Set by the Escape pause branch and cleared by NoQuit. While it is true, the room methods
    /// skip the block that moves the character and switches rooms.
    /// </summary>
    public bool OpenPause = false;

    public GameObject SleepPotion;
    public GameObject SoapClones;
    public GameObject QuitPanel;
    public GameObject Gift, Gift2;


    /// <summary>
    /// Korak0 sets it to -1, and goToWC copies it to PlayerPrefs "WcBrojac" each time the character
    /// sits down.
    /// </summary>
    int WcBrojac;
    public GameObject Character;

    public GameObject MicObject;
    public GameObject Volume;
    public GameObject CoinsIcon;

    /// <summary>
    /// Where the character is parked while a prompt covers the room: the rating menu, the coin
    /// reward, the pause panel, and the kitchen when the character is asleep.
    /// </summary>
    public Vector3 PausePosition;
    public Vector3 CharacterLivingRoomPostion;
    public Vector3 CharacterKitchenPostionMala;
    public Vector3 CharacterKitchenPostion;
    public Vector3 CharacterWCPostion;
    public Vector3 CharacterWCPostionToilet;
    public Vector3 CharacterBedRoomPostion;
    public Vector3 CharacterSuperMarketPosition;
    public Vector3 CharacterBathPosition;
    public Vector3 SminkanjePosition;

    public Vector3 CharacterPresvlacenjeScala;
    public Vector3 CharacterPresvlacenjePos;
    public Vector3 CharacterPresvlacenjeRot;


    public Vector3 CharacterLiv2Scala;
    public Vector3 CharacterLiv2Pos;
    public Vector3 CharacterLiv2Rot;

    public Vector3 Kada2Pozicija;
    public Vector3 Kada3Pozicija;

    public Vector3 CharacterLivingRoomRotation;
    public Vector3 CharacterKitchenRotation;
    public Vector3 CharacterWCRotation;
    public Vector3 CharacterWCRotationToilet;
    public Vector3 CharacterBedRoomRotation;
    public Vector3 BathRotation;
    public Vector3 SminkanjeRotation;
    public Vector3 Kada2Rotacija;
    public Vector3 Kada3Rotacija;


    public Vector3 HallowenSkala;
    public Vector3 HallowenPozicija;
    public Vector3 HallowenRotacija;


    public Vector3 MalaLili;


    public Vector3 NormalScale;
    public Vector3 BadScale;
    public Vector3 KitchenScale;
    public Vector3 KadaScale;
    public Vector3 WcToiletScale;
    public Vector3 Kada2Scala;
    public Vector3 Kada3Scala;



    public GameObject playHighLight;
    public GameObject eatHighLight;
    public GameObject wcHighLight;
    public GameObject sleepHighLight;


    public GameObject livingRoom;
    public GameObject Kitchen;
    public GameObject BedRoom;
    public GameObject WC;
    public GameObject AgeGeneratorSoba, SettingsSoba, MiniGamesSoba;

    public GameObject livingRoomArrangementCanvas;
    public GameObject KitchenArrangementCanvas;
    public GameObject BedRoomArrangementCanvas;
    public GameObject WCArrangementCanvas;

    public GameObject Supermarket;


    public GameObject HUD;

    public AudioSource GlobalAudioSource;
    public AudioClip MaleUrinating;

    public AudioClip toiletFlush;

    public AudioClip ShowerCurtainClose;

    public AudioClip NexTRoom;
    public AudioClip NextItem;

    public GameObject currentArrangementCanvas;

    public GameObject playCollider;
    public GameObject eatCollider;
    public GameObject headCollider;
    public GameObject footCollider;
    public GameObject footCollider2;
    public GameObject soapCollider;

    public GameObject Crno;
    public GameObject LivingRoom2;


    /// <summary>
    /// The room that SaveLastRoom persists and LoadLastRoom switches on. gotoSettings records
    /// LivingRoom, so a session that ends in settings resumes in the living room. AgeGenerator,
    /// WcShower, WcPranje and Halloween fall to LoadLastRoom's default branch, which is also the
    /// living room.
    /// </summary>
    private Rooms lastLoadedRoom;

    private Animator _anim;

    public GameObject ArrangeIcon;
    public GameObject WarderobeIcon;
    public GameObject Play, Guitar;

    public Button PlayButton;
    public Button SleepButton;
    public Button EatButton;
    public Button WcButton;
    public bool InBedRoom = false;

    int _canQuit;

    public GameObject HudCanvas;
    public int Age1;
    public GameObject Baner1, Baner2, Baner3;
    /// <summary>
    /// True while the character sits on the WC toilet. goToWC uses it together with wc.value to
    /// choose between sitting down, getting up and a plain entry.
    /// </summary>
    bool uwc = false;
    public Animator Baner;

    public AudioClip Klik1;
    public GameObject OdgledaoVideoPanel;
    public List<SphereCollider> SapunLista = new List<SphereCollider>();


    public string PushNotif;
    public string FloatNotif;
    public Toggle _PushNotif, _FloatNotif;
    public GameObject Pare2;
    public GameObject ShowerWc;
    public GameObject Halloween;
    public GameObject WcPranje, WcCamera, WcShowerCamera, WcPranjekamera, CanvasWC;

    //quitAppRate
    public GameObject rateMenu;
    //lajkShare
    public GameObject zlatniciLike, zlatniciShare, PareLikeShare;

    public Renderer rend;
    /// <summary>
    /// Alternates 0, 1, 0, … on each toilet entry and is passed to the animator integer "ukojwc".
    /// From 0 it becomes 1; from 1 it becomes 2, which exceeds 1 and wraps to 0.
    /// </summary>
    int brojac;
    /// <summary>
    /// Always zero. gotoMiniGames uses it to reset the "Content" scroll area to its start.
    /// </summary>
    Vector2 position = Vector2.zero;

    /// <summary>
    /// The integer values are what PlayerPrefs "lastLoadedRoom" stores, so renumbering a member
    /// changes which room saved data restores.
    /// </summary>
    private enum Rooms
    {
        LivingRoom = 0,
        LivingRoom2 = 1,
        Kitchen = 2,
        WC = 3,
        BedRoom = 4,
        Supermarket = 5,
        Presvlacenje = 6,
        Settings = 7,
        MiniGames = 8,
        AgeGenerator = 9,
        WcShower = 10,
        WcPranje = 11,
        Halloween = 12
    }

    /// <summary>
    /// Opens the rating menu directly, without the launch counter that Awake uses.
    /// </summary>
    public void TestRate()
    {
        rateMenu.SetActive(true);
    }
    /// <summary>
    /// Counts launches only while both "rated" and "dontRate" are 0. Starting from a stored 0,
    /// launches store 1 and 2, and the third reaches 3, opens the menu and stores 0 again. After
    /// RateLater stores -2, the counter goes -1, 0, 1, 2, 3, so the menu returns on the fifth
    /// launch.
    /// </summary>
    public void Awake()
    {
        if (PlayerPrefs.GetInt("rated") == 0 && PlayerPrefs.GetInt("dontRate") == 0)
        {

            int totalStarts = PlayerPrefs.GetInt("totalStarts");
            totalStarts++;

            if (totalStarts >= 3)
            {
                rateMenu.SetActive(true);
                // Runs after a 0.15 s delay, so the park position applies even if other code
                // places the character during that time.
                StartCoroutine(PomeriCharacter());
                NextItem_func();
                totalStarts = 0;

            }

            PlayerPrefs.SetInt("totalStarts", totalStarts);
            PlayerPrefs.Save();
        }
    }
    /// <summary>
    /// Uses Managers.Room rather than this instance's fields, so it acts on whichever RoomManager
    /// the registry holds.
    /// </summary>
    IEnumerator PomeriCharacter()
    {

        yield return new WaitForSeconds(0.15f);
        Managers.Room.Character.transform.position = Managers.Room.PausePosition;
    }

    /// <summary>
    /// Returns the character from the park position to the spot of the first active room, checked
    /// in this order. The WC branch excludes the shower view, and the shower branch also sets
    /// rotation and scale. If no listed room is active, the position is left as it is.
    /// </summary>
    public void VratiPoz()
    {

        if (Managers.Room.livingRoom.activeInHierarchy)
        {
            Managers.Room.Character.transform.position = Managers.Room.CharacterLivingRoomPostion;
        }

        else if (Managers.Room.Kitchen.activeInHierarchy)
        {
            Managers.Room.Character.transform.position = Managers.Room.CharacterKitchenPostion;
        }
        else if (Managers.Room.WC.activeInHierarchy && !Managers.Room.ShowerWc.activeInHierarchy)
        {
            Debug.Log("OVde");
            Managers.Room.Character.transform.position = Managers.Room.CharacterWCPostion;

        }
        else if (Managers.Room.ShowerWc.activeInHierarchy)
        {
            Debug.Log("OVdeTreba");
            Character.transform.position = Kada2Pozicija;
            Character.transform.rotation = Quaternion.Euler(Kada2Rotacija);
            Character.transform.localScale = Kada2Scala;
        }
        else if (Managers.Room.BedRoom.activeInHierarchy)
        {
            Managers.Room.Character.transform.position = Managers.Room.CharacterBedRoomPostion;
        }
        else if (Managers.Room.LivingRoom2.activeInHierarchy)
        {
            Managers.Room.Character.transform.position = Managers.Room.CharacterLiv2Pos;
        }
        else if (Managers.Room.Presvlacenje1.activeInHierarchy)
        {
            Managers.Room.Character.transform.position = Managers.Room.CharacterPresvlacenjePos;
        }



    }

    /// <summary>
    /// Outside the editor, calls the Android activity method "Rate". Setting "rated" to 1 stops
    /// Awake from ever counting or showing the menu again.
    /// </summary>
    public void Rate()
    {
        if (!Application.isEditor)
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    jo.Call("Rate", new object[] { string.Empty });
                }
            }
        }

        VratiPoz();
        rateMenu.SetActive(false);
        PlayerPrefs.SetInt("rated", 1);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Only stores the -2 launch count. This method does not call PlayerPrefs.Save, so the value
    /// reaches disk at the next save, for example on focus loss or OnDisable.
    /// </summary>
    public void RateLater()
    {
        rateMenu.SetActive(false);
        PlayerPrefs.SetInt("totalStarts", -2);
        VratiPoz();

    }
    /// <summary>
    /// Setting "dontRate" makes Awake's guard fail on every later launch.
    /// </summary>
    public void DontRate()
    {
        rateMenu.SetActive(false);
        PlayerPrefs.SetInt("dontRate", 1);
        VratiPoz();
    }

    /// <summary>
    /// The 200-coin reward and the hiding of zlatniciShare happen only while "shared" is 0. The
    /// flag is then set at once, so later shares only call the Android "Share" and
    /// "callFlurry_single" methods.
    /// </summary>
    public void share_Adroid()
    {
        if (PlayerPrefs.GetInt("shared") == 0)
        {
            StartCoroutine(DajCoins());
            zlatniciShare.SetActive(false);
        }
        PlayerPrefs.SetInt("shared", 1);
        PlayerPrefs.Save();

        if (!Application.isEditor)
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                    jo.Call("Share", new object[] { string.Empty });
            }
        if (!Application.isEditor)
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                    jo.Call("callFlurry_single", new object[] { "Share" });
            }


    }

    /// <summary>
    /// Opens the page in the system browser. The reward is granted once, keyed by "liked" the same
    /// way as share_Adroid, and the event is always reported outside the editor.
    /// </summary>
    public void Like()
    {
        Application.OpenURL("https://www.facebook.com/example-studio-page");
        if (PlayerPrefs.GetInt("liked") == 0)
        {
            StartCoroutine(DajCoins());
            zlatniciLike.SetActive(false);
        }


        PlayerPrefs.SetInt("liked", 1);
        PlayerPrefs.Save();
        if (!Application.isEditor)
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                    jo.Call("callFlurry_single", new object[] { "Like" });
            }
    }
    /// <summary>
    /// After the reward panel closes, the character returns to Idle and the current room's enter
    /// method runs again to restore the character's placement. The living room only gets its
    /// position back rather than a full re-entry. If none of these rooms is active, nothing is
    /// repositioned.
    /// </summary>
    public void ClosePareDaje()
    {
        PareLikeShare.SetActive(false);



        Managers.Player.anim.Play("Idle");
        if (Managers.Room.livingRoom.activeInHierarchy)
        {
            Character.transform.position = CharacterLivingRoomPostion;
        }
        else if (Managers.Room.LivingRoom2.activeInHierarchy)
        {
            GoToLivingRoom2();
        }
        else if (Managers.Room.Kitchen.activeInHierarchy)
        {
            goToKitchen();
        }

        else if (Managers.Room.WC.activeInHierarchy)
        {
            goToWC();
        }
        else if (Managers.Room.BedRoom.activeInHierarchy)
        {
            goToBedRoom();
        }

    }

    /// <summary>
    /// Starts the coroutine by name, so it could also be stopped by name.
    /// </summary>
    public void TestDajCoins()
    {
        StartCoroutine("DajCoins");
    }
    /// <summary>
    /// Runs the reward in stages: enter the living room; after 1.5 s park the character with the
    /// "Arrangment" animation and show PareLikeShare; after another 1.5 s add 200 coins. Each Stop
    /// start renews the MikControl.udarac window. The last one starts at about 3 s, so the flag
    /// clears about 7 s after the reward begins.
    /// </summary>
    IEnumerator DajCoins()
    {

        StartCoroutine("Stop");

        goToLivingRoom();
        StartCoroutine("Stop");

        yield return new WaitForSeconds(1.5f);
        StartCoroutine("Stop");
        Managers.Player.anim.Play("Arrangment");
        Character.transform.position = PausePosition;
        Managers.Player.anim.Play("Arrangment");
        PareLikeShare.SetActive(true);
        StartCoroutine("Stop");

        yield return new WaitForSeconds(1.5f);
        Managers.Player.anim.Play("Arrangment");
        Managers.Coin.AddCoins(200);
        StartCoroutine("Stop");
        Managers.Player.anim.Play("Arrangment");
    }

    /// <summary>
    /// Clears "pareBreak" and hides the splash and loading screens unless their static flags ask to
    /// keep them. It then loads the saved tutorial stage and defers LoadLastRoom by 0.1 s through
    /// LoadLastRoom1. The notification prefs default to "true" and are pushed to the toggles 0.2 s
    /// later by Sacekaj.
    /// </summary>
    public void Startup()
    {

        PlayerPrefs.SetInt("pareBreak", 0);
        if (!Loading.ShowSplash)
        {
            Splash.SetActive(false);
        }
        if (!Loading1.ShowLoading)
        {
            ShowLoading.SetActive(false);
        }

        TutorijalKorak = PlayerPrefs.GetInt("TutKorak");

        StartCoroutine(LoadLastRoom1(0.1f));


        QuitPanel.SetActive(false);



        currentArrangementCanvas = livingRoomArrangementCanvas;
        _anim = Managers.Player.anim;





        status = ManagerStatus.Started;

        PushNotif = PlayerPrefs.GetString("PushNotif", "true");
        FloatNotif = PlayerPrefs.GetString("FloatNotif", "true");
        StartCoroutine("Sacekaj");

    }
    /// <summary>
    /// The toggles are inverted relative to the stored strings: a stored "true" leaves the toggle
    /// off. ToggleFloatNotif and TogglePushNotif use the same inversion, so an off toggle stores
    /// "true".
    /// </summary>
    IEnumerator Sacekaj()
    {

        yield return new WaitForSeconds(0.2f);


        if (PushNotif.Equals("true"))
        {
            _PushNotif.isOn = false;
        }
        else
        {
            _PushNotif.isOn = true;
        }

        if (FloatNotif.Equals("true"))
        {
            _FloatNotif.isOn = false;
        }
        else
        {
            _FloatNotif.isOn = true;
        }
    }

    /// <summary>
    /// Escape handling is polled every frame, because Input.GetKeyDown is true only during the
    /// frame the key goes down.
    /// </summary>
    public void Update()
    {
        ButtonFunctions();
    }

    /// <summary>
    /// Both gift objects follow adsUnity.IMA_rewardVideo, read each time this component is enabled.
    /// </summary>
    private void OnEnable()
    {
        if (!adsUnity.IMA_rewardVideo)
        {

            Gift.SetActive(false);
            Gift2.SetActive(false);
        }
        else
        {
            Gift.SetActive(true);
            Gift2.SetActive(true);
        }




    }
    /// <summary>
    /// When focus returns, the app either resets the banner index and sets adsUnity.TestBanner (no
    /// network) or hides the banner. It then covers the scene with Crno while the character sleeps,
    /// re-enters the saved room, and finally hides the arrangement or wardrobe icons. That hiding
    /// comes after LoadLastRoom because the room methods turn those icons back on.
    /// </summary>
    public void OnApplicationFocus(bool focus)
    {
        if (focus)
        {
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                adsUnity.Banneri = 0;
                adsUnity.TestBanner = true;
            }
            else
            {
                adsUnity.HideBanner();
            }



            if (!Managers.Player.isAwake)
            {
                Crno.SetActive(true);
            }
            else if (Managers.Player.isAwake)
            {
                Crno.SetActive(false);
            }


            // A near-zero delay that runs StartZ on a later frame, cancelling pending invokes
            // unless the character is asleep in the bedroom.
            StartCoroutine(Waith(0.0001f));

            LoadLastRoom();

            if (Managers.Arrangement.isActiveArrangment || Managers.Wardrobe.isActiveWarderobe)
            {
                WarderobeIcon.SetActive(false);
                ArrangeIcon.SetActive(false);
                Guitar.SetActive(false);
                Play.SetActive(false);
            }



        }

        // When focus is lost, invokes are cancelled, sleep effects are removed, and the room and
        // all prefs are saved, so a process killed in the background still resumes in this room.
        if (!focus)
        {

            if (Managers.Arrangement.isActiveArrangment)
            {
                ArrangeIcon.SetActive(false);
                WarderobeIcon.SetActive(false);
                Guitar.SetActive(false);
                Play.SetActive(false);
            }
            Cancel();
            DestroyZEf();

            SaveLastRoom();
            PlayerPrefs.Save();

            if (Ui.OpenPanel)
            {
                ButonsMain.SetActive(false);
            }
            else
            {

                ButonsMain.SetActive(true);
            }



        }
    }
    /// <summary>
    /// The same save path as focus loss, so disabling this component also stores the current room.
    /// </summary>
    private void OnDisable()
    {
        Cancel();
        DestroyZEf();

        SaveLastRoom();
        PlayerPrefs.Save();
    }
    /// <summary>
    /// Before "firstLaunch" exists, the "Tutorial" animator controller is loaded and the saved
    /// tutorial stage runs. Otherwise the "Character 2" controller is loaded, the splash and
    /// loading flags are consumed, and the saved room is entered.
    /// </summary>
    public void LoadLastRoom()
    {

        if (!PlayerPrefs.HasKey("firstLaunch"))
        {
            Managers.Player.anim.runtimeAnimatorController = Resources.Load("Tutorial") as RuntimeAnimatorController;
            SkipButton.SetActive(true);
            TutorijalMainFunc();
        }
        else
        {
            Managers.Player.anim.runtimeAnimatorController = Resources.Load("Character 2") as RuntimeAnimatorController;
            SkipButton.SetActive(false);
            if (Loading.ShowSplash)
            {
                Splash.SetActive(false);
                Loading.ShowSplash = false;
            }
            if (Loading1.ShowLoading)
            {
                ShowLoading.SetActive(false);
                Loading1.ShowLoading = false;
            }
            Age1 = PlayerPrefs.GetInt("ChildMode");

            if (!Managers.Player.isAwake)
            {
                Crno.SetActive(true);
            }
            else if (Managers.Player.isAwake)
            {
                Crno.SetActive(false);
            }


            lastLoadedRoom = (Rooms)PlayerPrefs.GetInt("lastLoadedRoom");

            // The interstitial panel is switched on before the room method, so that method already
            // sees it active and hides the banner. The room method then clears
            // Loading.Interstitial, so the panel appears at most once per time the flag is set.
            // Settings, mini-games, dressing and supermarket always hide the panel.
            switch (lastLoadedRoom)
            {
                case Rooms.LivingRoom:
                    if (Loading.Interstitial)
                    {
                        InterStitial.SetActive(true);
                    }
                    goToLivingRoom();

                    break;
                case Rooms.LivingRoom2:
                    if (Loading.Interstitial)
                    {
                        InterStitial.SetActive(true);
                    }
                    GoToLivingRoom2();
                    break;
                case Rooms.Kitchen:
                    if (Loading.Interstitial)
                    {
                        InterStitial.SetActive(true);
                    }
                    goToKitchen();
                    break;
                case Rooms.WC:
                    if (Loading.Interstitial)
                    {
                        InterStitial.SetActive(true);
                    }
                    goToWC();
                    break;
                case Rooms.BedRoom:
                    if (Loading.Interstitial)
                    {
                        InterStitial.SetActive(true);
                    }
                    goToBedRoom();
                    break;
                case Rooms.Settings:
                    gotoSettings();
                    InterStitial.SetActive(false);
                    break;
                case Rooms.MiniGames:
                    InterStitial.SetActive(false);
                    gotoMiniGames();
                    break;
                case Rooms.Presvlacenje:
                    InterStitial.SetActive(false);
                    goToPresvlacenje();
                    break;
                case Rooms.Supermarket:
                    InterStitial.SetActive(false);
                    goToSupermarket();
                    break;
                default:
                    if (Loading.Interstitial)
                    {
                        InterStitial.SetActive(true);
                    }
                    goToLivingRoom();
                    break;
            }
        }

    }
    /// <summary>
    /// Also refreshes Age1 from "ChildMode". The room is written as its enum integer and saved at
    /// once, so a crash right after a room change keeps it.
    /// </summary>
    public void SaveLastRoom()
    {
        Age1 = PlayerPrefs.GetInt("ChildMode");
        PlayerPrefs.SetInt("lastLoadedRoom", (int)lastLoadedRoom);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// The mixer is set twice in a row and ends at -3.2. Clearing Loading.Interstitial keeps
    /// LoadLastRoom from showing the panel again.
    /// </summary>
    public void CloseInterStitial()
    {
        mixer.SetFloat("MasterVolume", -3.9f);
        InterStitial.SetActive(false);
        Loading.Interstitial = false;
       


        mixer.SetFloat("MasterVolume", -3.2f);
    }


    //tuka zapocnuva TUTORIJAL-1!
    public void TutorijalMainFunc()
    {
        status = ManagerStatus.Started;
        switch (TutorijalKorak)
        {

            case 0:
                Korak0();
                break;
            case 1:
                Korak1();
                break;
            case 2:
                Korak2();
                break;
            case 3:
                Korak3();
                break;
            case 4:
                Korak4();
                break;
            case 5:
                Korak5();
                break;
            default:
                Korak0();
                break;

        }
    }
    /// <summary>
    /// The first stage. Coins are the stored "coins" (default 50) plus Moneyyy.Money, shown on both
    /// displays. All pointers, rooms and icons are hidden, and the character is put in the
    /// age-generator view with the "PrvaPrazna" animation.
    /// </summary>
    public void Korak0()
    {

        if (Loading.ShowSplash)
        {
            Splash.SetActive(false);
            Loading.ShowSplash = false;

        }
        if (!Managers.Player.isAwake)
        {
            Crno.SetActive(true);
        }
        else if (Managers.Player.isAwake)
        {
            Crno.SetActive(false);
        }

        Managers.Coin.value = PlayerPrefs.GetInt("coins", 50) + Moneyyy.Money;
        Managers.Coin.coinDisplay.text = Managers.Coin.value.ToString();
        Managers.Coin.coinDisplaySupermarket.text = Managers.Coin.value.ToString();
        PrstPlay.SetActive(false);
        PrstEat.SetActive(false);
        PrstWc.SetActive(false);
        PrstSleep.SetActive(false);


        WcBrojac = -1;
        Crno.SetActive(false);

        Character.SetActive(true);
        Character.transform.position = CharacterLivingRoomPostion;
        Character.transform.rotation = Quaternion.Euler(CharacterLivingRoomRotation);

        AgeGeneratorSoba.SetActive(true);
        livingRoom.SetActive(false);
        Kitchen.SetActive(false);
        WC.SetActive(false);
        BedRoom.SetActive(false);
        SettingsSoba.SetActive(false);
        MiniGamesSoba.SetActive(false);
        Hallowenicon.SetActive(false);

        InterStitial.SetActive(false);


        playHighLight.SetActive(true);
        eatHighLight.SetActive(false);
        wcHighLight.SetActive(false);
        sleepHighLight.SetActive(false);
        currentArrangementCanvas = livingRoomArrangementCanvas;
        Age1 = PlayerPrefs.GetInt("ChildMode");
        // This saves whatever lastLoadedRoom held before goToAge. goToAge sets AgeGenerator only
        // in memory, and a later save of that value restores to the living room through
        // LoadLastRoom's default branch.
        SaveLastRoom();
        goToAge();

        TutorijalKorak = 0;

        PlayerPrefs.SetInt("TutKorak", TutorijalKorak);
        Managers.Player.anim.Play("PrvaPrazna");


        MiniGameIconica.SetActive(false);
        CetkaIkonica.SetActive(false);
        GarderobaIkonica.SetActive(false);
        ReklamaIkonicaDnevna.SetActive(false);
        SettingsIkonicaDnevna.SetActive(false);


        ReklamaIkonicaKujna.SetActive(false);
        CetkaIkonicaKujna.SetActive(false);
        FriziderIkonicaKujna.SetActive(false);

        ReklamaIkonicaWc.SetActive(false);
        Sundjer.SetActive(false);
        Kanta.SetActive(false);
        Tus.SetActive(false);
        CetkaSpavaca.SetActive(false);
        CetkaWc.SetActive(false);

        ReklamaSpavaca.SetActive(false);
        levelIcon.SetActive(false);
        PlayIcon.SetActive(false);
        EatIcon.SetActive(false);
        WcIcon.SetActive(false);
        SleepIcon.SetActive(false);


        Canvasdnevna.SetActive(false);
        Canvasspavaca.SetActive(false);
        Canvaswc.SetActive(false);
    }
    /// <summary>
    /// Second stage: living room with the level icon, the "ulaz" animation and the tutorial music.
    /// The coin icon and need canvases stay hidden.
    /// </summary>
    public void Korak1()
    {
        Debug.Log("Korak1");
        goToLivingRoom();
        levelIcon.SetActive(true);
        TutorijalKorak = 1;
        PlayerPrefs.SetInt("TutKorak", TutorijalKorak);
        Managers.Player.anim.Play("ulaz");
        PrstMaziSe.SetActive(false);

        TutorijalMuzika.Play();

        Debug.Log("StoZovesKujnu");

        Canvasdnevna.SetActive(false);
        Canvasspavaca.SetActive(false);
        Canvaswc.SetActive(false);
        CoinsIcon.SetActive(false);
    }
    /// <summary>
    /// The WC need is fixed at 50. Its "IncValue" coroutine is stopped by name and its running flag
    /// cleared together, so the two stay in step. With wc.value 50 and uwc false, goToWC takes its
    /// plain-entry branch, and the position is then set again to the WC spot.
    /// </summary>
    public void Korak2()
    {
        Debug.Log("WC");
        TutorijalKorak = 2;
        Managers.Player.wc.value = 50;
        Managers.Player.wc.slid.value = 50;
        Managers.Player.wc.StopCoroutine("IncValue");
        Managers.Player.wc.incValueCoroutineIsRunning = false;
        Managers.Player.wc.numberTwo = false;
        PlayerPrefs.SetInt("TutKorak", TutorijalKorak);

        Canvasdnevna.SetActive(false);
        Canvasspavaca.SetActive(false);
        Canvaswc.SetActive(false);


        levelIcon.SetActive(true);
        WcIcon.SetActive(true);
        EatIcon.SetActive(true);
        CoinsIcon.SetActive(false);

        goToWC();
        Character.transform.position = CharacterWCPostion;
    }
    /// <summary>
    /// EatFood.daljepojeo equal to 1 means the meal step was already done, so eat is restored to
    /// 100; otherwise eat starts at 0 and the character plays "Gladan" in the kitchen. goToKitchen
    /// also forces the stage back to 3 while the tutorial is running.
    /// </summary>
    public void Korak3()
    {
        Managers.Player.wc.value = 50;
        Managers.Player.wc.slid.value = 50;
        Managers.Level.xpSlid.value = 50;
        if (EatFood.daljepojeo == 1)
        {
            Managers.Player.eat.value = 100;
            Managers.Player.eat.slid.value = 100;
        }
        else
        {
            Managers.Player.eat.value = 0;
            Managers.Player.eat.slid.value = 0;
        }

        TutorijalKorak = 3;
        PlayerPrefs.SetInt("TutKorak", TutorijalKorak);

        goToKitchen();
        PlusPrst.SetActive(true);
        Managers.Player.anim.Play("Gladan");


        levelIcon.SetActive(true);
        WcIcon.SetActive(true);
        EatIcon.SetActive(true);

        Canvasdnevna.SetActive(false);
        Canvasspavaca.SetActive(false);
        Canvaswc.SetActive(false);
        CoinsIcon.SetActive(false);
    }
    /// <summary>
    /// When LightToggle.daljekliknuto is set, sleep is put at 50 and stage 5 is stored at once,
    /// with the play pointer shown. Otherwise sleep is 0 and the stored stage stays 4, so a restart
    /// returns to this stage. In both cases the bedroom is entered afterwards.
    /// </summary>
    public void Korak4()
    {
        Debug.Log(Managers.Player.isAwake + "DALSPAVA");
        Managers.Level.xpSlid.value = 100;
        Managers.Player.wc.value = 50;
        Managers.Player.wc.slid.value = 50;
        Managers.Player.eat.value = 50;
        Managers.Player.eat.slid.value = 50;


        TutorijalKorak = 4;
        PlayerPrefs.SetInt("TutKorak", TutorijalKorak);

        if (LightToggle.daljekliknuto)
        {
            Managers.Player.sleep.value = 50;
            Managers.Player.sleep.slid.value = 50;

            PrekidacSpavaca.isOn = false;

            PlayIcon.SetActive(true);

            PrstPlay.SetActive(true);

            Canvasdnevna.SetActive(false);
            Canvasspavaca.SetActive(false);
            Canvaswc.SetActive(false);

            Managers.Room.PrstMaziSe.SetActive(true);

            Managers.Room.PrstPlay.SetActive(true);

            Managers.Room.TutorijalKorak = 5;
            PlayerPrefs.SetInt("TutKorak", Managers.Room.TutorijalKorak);

            Managers.Room.PlayIcon.SetActive(true);

            Managers.Player.anim.SetInteger("gladan", 0);
            Managers.Player.anim.SetInteger("Spava", 0);
            CoinsIcon.SetActive(false);
        }
        else
        {
            Managers.Player.sleep.value = 0;
            Managers.Player.sleep.slid.value = 0;

            PrekidacSpavaca.isOn = false;
        }

        goToBedRoom();

        levelIcon.SetActive(true);
        WcIcon.SetActive(true);
        EatIcon.SetActive(true);
        SleepIcon.SetActive(true);

        Canvasdnevna.SetActive(false);
        Canvasspavaca.SetActive(false);
        Canvaswc.SetActive(false);
        TutorijalKorak = 5;
        CoinsIcon.SetActive(false);
    }
    /// <summary>
    /// The final stage: every need at 50 and XP at 200, the living room with Idle, and all need
    /// icons, room canvases and coins visible.
    /// </summary>
    public void Korak5()
    {

        Managers.Level.xpSlid.value = 200;
        Managers.Player.wc.value = 50;
        Managers.Player.wc.slid.value = 50;
        Managers.Player.eat.value = 50;
        Managers.Player.eat.slid.value = 50;
        Managers.Player.sleep.value = 50;
        Managers.Player.sleep.slid.value = 50;

        TutorijalKorak = 5;
        PlayerPrefs.SetInt("TutKorak", TutorijalKorak);

        PrstMaziSe.SetActive(true);

        goToLivingRoom();
        Managers.Player.anim.Play("Idle");




        levelIcon.SetActive(true);
        WcIcon.SetActive(true);
        EatIcon.SetActive(true);
        SleepIcon.SetActive(true);
        PlayIcon.SetActive(true);

        Canvasdnevna.SetActive(true);
        Canvasspavaca.SetActive(true);
        Canvaswc.SetActive(true);
        CoinsIcon.SetActive(true);
    }

    /// <summary>
    /// Ends the tutorial from any stage. Writing "firstLaunch" is what every HasKey("firstLaunch")
    /// check in this class tests, so after this the room methods take their normal branches. The
    /// speeds, needs and labels are set here, not saved by this method.
    /// </summary>
    public void Skip()
    {
        SkipButton.SetActive(false);
        Managers.Player.isAwake = true;
        PrekidacSpavaca.isOn = false;
        Managers.Room.PrstWc.SetActive(false);
        Canvasdnevna.SetActive(true);
        CoinsIcon.SetActive(true);
        Canvasspavaca.SetActive(true);
        Canvaswc.SetActive(true);

        Managers.Room.PrstEat.SetActive(false);

        Managers.Room.PrstSleep.SetActive(false);

        Managers.Room.PrstPlay.SetActive(false);



        Managers.Room.MiniGameIconica.SetActive(true);
        Managers.Room.ReklamaIkonicaDnevna.SetActive(true);
        Managers.Room.GarderobaIkonica.SetActive(true);
        Managers.Room.CetkaIkonica.SetActive(true);
        Managers.Room.PrstMaziSe.SetActive(false);



        Managers.Room.GotovTutorijal = 1;
        PlayerPrefs.SetInt("firstLaunch", 1);


        SettingsIkonicaDnevna.SetActive(true);
        Managers.Room.TutorijalMuzika.Stop();
        // Sets the need rates that apply after the tutorial: wc 0.125 and sleep 15.
        Managers.Player.wc.incSpeed = 0.125f;
        Managers.Player.sleep.incSpeed = 15;
        Managers.Player.wc.numberTwo = false;
        Managers.Player.wc.Stopiraj();


        Managers.Player.play.value = 50;
        Managers.Player.play.slid.value = 50;
        playPercentage.transform.GetChild(0).gameObject.GetComponent<Text>().text = "50";

        Managers.Player.eat.value = 50;
        Managers.Player.eat.slid.value = 50;
        eatPercentage.transform.GetChild(0).gameObject.GetComponent<Text>().text = "50";

        Managers.Player.wc.value = 50;
        Managers.Player.wc.slid.value = 50;
        wcPercentage.transform.GetChild(0).gameObject.GetComponent<Text>().text = "50";

        Managers.Player.sleep.value = 50;
        Managers.Player.sleep.slid.value = 50;
        sleepPercentage.transform.GetChild(0).gameObject.GetComponent<Text>().text = "50";

        goToLivingRoom();
        // The normal animator controller is loaded after goToLivingRoom has already played states,
        // so the character starts the next frame on the new controller's default flow.
        Managers.Player.anim.runtimeAnimatorController = Resources.Load("Character 2") as RuntimeAnimatorController;
        Character.transform.rotation = Quaternion.Euler(CharacterLivingRoomRotation);

        PlayIcon.SetActive(true);
        EatIcon.SetActive(true);
        WcIcon.SetActive(true);
        SleepIcon.SetActive(true);

        Crno.SetActive(false);
        // Hides the four percentage labels after the current vremegasenja delay.
        StartCoroutine(UgasiProcente());

        if (!Application.isEditor)
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                    jo.Call("callFlurry_single", new object[] { "SkipTutorial" });
            }
    }
    //Tuka zavrshuva TUTORIJAL1!


    IEnumerator UgasiProcente()
    {
        // The delay is read once, when WaitForSeconds is created, so later changes to vremegasenja
        // do not shorten or extend a wait already in progress.
        yield return new WaitForSeconds(vremegasenja);
        playPercentage.SetActive(false);
        eatPercentage.SetActive(false);
        wcPercentage.SetActive(false);
        sleepPercentage.SetActive(false);

    }
    /// <summary>
    /// Shows all four labels and resets the shared delay to 2, so all of them hide after 2 s.
    /// </summary>
    public void UpaliProcente()
    {
        playPercentage.SetActive(true);
        eatPercentage.SetActive(true);
        wcPercentage.SetActive(true);
        sleepPercentage.SetActive(true);
        vremegasenja = 2;
        StartCoroutine(UgasiProcente());

    }
    /// <summary>
    /// A delay shared by all the single-need label methods. Each call adds 3, and only
    /// UpaliProcente resets it. From 2, showing play waits 5 s, then showing eat waits 8 s.
    /// </summary>
    private float vremegasenja = 2;

    /// <summary>
    /// Each call starts its own hide coroutine. If the label is shown twice, waiting 5 s and then 8
    /// s, it disappears when the 5 s run ends.
    /// </summary>
    public void UpaliPlayProcente()
    {
        playPercentage.SetActive(true);
        vremegasenja = vremegasenja + 3;
        StartCoroutine(UgasiPlayProcente());

    }
    IEnumerator UgasiPlayProcente()
    {
        yield return new WaitForSeconds(vremegasenja);
        playPercentage.SetActive(false);

    }
    public void UpaliEatProcente()
    {
        eatPercentage.SetActive(true);
        vremegasenja = vremegasenja + 3;
        StartCoroutine(UgasiEatProcente());

    }
    IEnumerator UgasiEatProcente()
    {
        yield return new WaitForSeconds(vremegasenja);
        eatPercentage.SetActive(false);

    }
    public void UpaliWCProcente()
    {
        wcPercentage.SetActive(true);
        vremegasenja = vremegasenja + 3;
        StartCoroutine(UgasiWCProcente());

    }
    IEnumerator UgasiWCProcente()
    {
        yield return new WaitForSeconds(vremegasenja);
        wcPercentage.SetActive(false);

    }
    public void UpaliSleepProcente()
    {
        sleepPercentage.SetActive(true);
        vremegasenja = vremegasenja + 3;
        StartCoroutine(UgasiSleepProcente());

    }
    IEnumerator UgasiSleepProcente()
    {
        yield return new WaitForSeconds(vremegasenja);
        sleepPercentage.SetActive(false);
    }




    /// <summary>
    /// Hides every room and the main buttons and puts the character in the dressing layout with the
    /// "Settings" animation. It records AgeGenerator in memory only and does not save.
    /// </summary>
    public void goToAge()
    {
        SenkaGO.SetActive(false);

        LivingRoom2.SetActive(false);
        PresvlacenjeIkonica.SetActive(false);
        livingRoom.SetActive(false);
        Kitchen.SetActive(false);
        WC.SetActive(false);
        BedRoom.SetActive(false);
        Supermarket.SetActive(false);
        SettingsSoba.SetActive(false);
        MiniGamesSoba.SetActive(false);



        lastLoadedRoom = Rooms.AgeGenerator;

        ButonsMain.SetActive(false);
        Presvlacenje1.SetActive(true);
        Character.transform.localScale = CharacterPresvlacenjeScala;
        Character.transform.localPosition = CharacterPresvlacenjePos;
        Character.transform.localRotation = Quaternion.Euler(CharacterPresvlacenjeRot);
        Managers.Player.anim.Play("Settings");
    }

    IEnumerator MopsKrece()
    {
        while (true)
        {
            yield return new WaitForSeconds(35f);
        }
    }

    /// <summary>
    /// The main block runs only when no guitar, pause, arrangement, wardrobe or xylophone is open.
    /// While wc.numberTwo is set, even that block only plays the sound and sets the buttons.
    /// lastLoadedRoom becomes LivingRoom, and is saved, only in the innermost branch.
    /// </summary>
    public void goToLivingRoom()
    {
        DestroyFoam();
        SenkaGO.SetActive(true);
        // Both special-clothes flags are reset on every living-room entry.
        SpecialClothes.instance.ChangeSpecial = false;
        SpecialClothes.instance.ChangeSpecialBuyNow = false;

        playPercentButton.SetActive(true);
        eatPercentButton.SetActive(false);
        wcPercentButton.SetActive(false);
        sleepPercentButton.SetActive(false);

        //mops
        StartCoroutine("MopsKrece");
        StartCoroutine("Stop");
        ZvukKolajder.SetActive(false);

        HudCanvas.SetActive(true);
        Halloween.SetActive(true);

        Canvasdnevna.SetActive(true);
        Canvasspavaca.SetActive(true);
        Canvaswc.SetActive(true);
        CoinsIcon.SetActive(true);


        // During the tutorial only stage 5 plays Idle. After it, an awake character idles unless
        // the shop panel is open, and a sleeping one plays "SpavaSoba".
        if (!PlayerPrefs.HasKey("firstLaunch"))
        {
            if (TutorijalKorak == 5)
            {
                Managers.Player.anim.Play("Idle");
                CoinsIcon.SetActive(true);
            }
        }
        else
        {
            if (Managers.Player.isAwake)
            {
                if (!ShopPanel.activeInHierarchy)
                {
                    Managers.Player.anim.Play("Idle");
                }


            }
            else
            {
                Managers.Player.anim.Play("SpavaSoba");
            }
        }




        LivingRoom2.SetActive(false);
        Presvlacenje1.SetActive(false);

        // After the interstitial request, the banner is hidden while the interstitial panel,
        // level-up canvas or video-reward panel is showing and shown otherwise. The shop check at
        // the end can still hide it.
        adsUnity.ShowInterstitial("DnevnasobaLok");
        if (InterStitial.activeInHierarchy || Managers.Level.levelUpCanvas.activeInHierarchy || OdgledaoVideoPanel.activeInHierarchy)
        {
            adsUnity.HideBanner();
        } else
        {

            adsUnity.ShowBanner();
        }
        PresvlacenjeIkonica.SetActive(true);
        Halloween.SetActive(false);
        livingRoom.SetActive(true);
        Kitchen.SetActive(false);
        WC.SetActive(false);
        BedRoom.SetActive(false);
        Supermarket.SetActive(false);
        AgeGeneratorSoba.SetActive(false);
        SettingsSoba.SetActive(false);
        MiniGamesSoba.SetActive(false);
        Managers.Arrangement.ArrangementMode(false);
        Managers.Wardrobe.WardrobeMode(false);
        Age1 = PlayerPrefs.GetInt("ChildMode");
        soapCollider.SetActive(false);
        Character.transform.localScale = NormalScale;
        DestroyZEf();
        Cancel();
        SleepPotion.SetActive(false);
        // Any open overlay listed here skips the move, icons and save, so a room entered under
        // pause or arrangement keeps its previous placement.
        if (!PlayGuitar.isOpen && !OpenPause && !Managers.Arrangement.isActiveArrangment && !Managers.Wardrobe.isActiveWarderobe && !Xylophone.IsOpenXyl)
        {

            ButonsMain.SetActive(true);


            if (Ui.OpenPanel)
            {
                ButonsMain.SetActive(false);
            }
            else
            {

                ButonsMain.SetActive(true);
            }



            GlobalAudioSource.clip = NexTRoom;
            GlobalAudioSource.Play();
            // While wc.numberTwo is set, the living-room icons, colliders, position and
            // lastLoadedRoom are left unchanged.
            if (!Managers.Player.wc.numberTwo)
            {

                Play.SetActive(true);
                Guitar.SetActive(true);

                ArrangeIcon.SetActive(true);
                WarderobeIcon.SetActive(true);
                Hallowenicon.SetActive(true);
                playCollider.SetActive(true);
                headCollider.SetActive(true);
                footCollider.SetActive(true);
                footCollider2.SetActive(true);
                eatCollider.SetActive(false);
                HUD.SetActive(true);



                // Entering the living room wakes a sleeping character: placement, an animation
                // picked by the shop panel, isAwake set, and "Toggle" sent to the object named
                // "lamp". GameObject.Find returns only active objects, so that lamp must be active
                // here.
                if (!Managers.Player.isAwake)
                {
                    Character.transform.position = CharacterLivingRoomPostion;
                    Character.transform.rotation = Quaternion.Euler(CharacterLivingRoomRotation);
                    if (!ShopPanel.activeInHierarchy)
                    {
                        Managers.Player.anim.Play("Idle");
                    }
                    else
                    {
                        Managers.Player.anim.Play("Arrangment");
                    }
                    Managers.Player.isAwake = true;
                    GameObject.Find("lamp").SendMessage("Toggle");
                }
                else {
                    Character.transform.position = CharacterLivingRoomPostion;
                    Character.transform.rotation = Quaternion.Euler(CharacterLivingRoomRotation);
                }
                playHighLight.SetActive(true);
                eatHighLight.SetActive(false);
                wcHighLight.SetActive(false);
                sleepHighLight.SetActive(false);
                currentArrangementCanvas = livingRoomArrangementCanvas;
                lastLoadedRoom = Rooms.LivingRoom;
                isInBedRoom = false;
                SaveLastRoom();
                // Each room method disables the need button of its own room and enables the
                // others.
                PlayButton.interactable = false;
                SleepButton.interactable = true;
                WcButton.interactable = true;
                EatButton.interactable = true;
            }


        }

        else if (Xylophone.IsOpenXyl)
        {

            Managers.Player.anim.Play("ksilofon ajdl");
            Managers.Room.Volume.SetActive(false);
            Managers.Room.ArrangeIcon.SetActive(false);
            Managers.Room.WarderobeIcon.SetActive(false);
            Managers.Room.MicObject.SetActive(false);
            Managers.Room.Play.SetActive(false);
            Managers.Room.Guitar.SetActive(false);
        }



        // Cleared so that the next LoadLastRoom does not reopen the interstitial panel.
        Loading.Interstitial = false;

        // The icon visibility depends only on whether the tutorial has ended, and applies even
        // when the main block above was skipped.
        if (!PlayerPrefs.HasKey("firstLaunch"))
        {
            MiniGameIconica.SetActive(false);
            CetkaIkonica.SetActive(false);
            PrstWc.SetActive(false);
            PrstEat.SetActive(false);
            PrstSleep.SetActive(false);
            PrstPlay.SetActive(false);
            GarderobaIkonica.SetActive(false);
            Hallowenicon.SetActive(false);
        }
        else
        {
            PrstWc.SetActive(false);
            PrstEat.SetActive(false);
            PrstSleep.SetActive(false);
            PrstPlay.SetActive(false);
            MiniGameIconica.SetActive(true);
            ReklamaIkonicaDnevna.SetActive(true);
            GarderobaIkonica.SetActive(true);
            CetkaIkonica.SetActive(true);
        }
        if (ShopPanel.activeInHierarchy)
        {

            adsUnity.HideBanner();
        }
    }
    /// <summary>
    /// The banner is shown before the interstitial request, and only if the interstitial panel is
    /// not already active. The character is placed in this room only when awake; a sleeping one
    /// keeps its position with "SpavaSoba". Every need button stays interactable and every
    /// highlight is off.
    /// </summary>
    public void GoToLivingRoom2()
    {
        SenkaGO.SetActive(false);

        StopCoroutine("MopsKrece");
        StartCoroutine("Stop");
        ZvukKolajder.SetActive(false);
        Halloween.SetActive(false);



        if (!InterStitial.activeInHierarchy)
        {
            adsUnity.ShowBanner();
        }
        LivingRoom2.SetActive(true);
        adsUnity.ShowInterstitial("LivingRoom2");
        if (Managers.Player.isAwake)
        {
            if (!ShopPanel.activeInHierarchy)
            {
                Managers.Player.anim.Play("Idle");
            }
            else
            {
                Managers.Player.anim.Play("Arrangment");
            }
            Character.transform.position = CharacterLiv2Pos;
            Character.transform.localScale = CharacterLiv2Scala;
            Character.transform.rotation = Quaternion.Euler(CharacterLiv2Rot);

        }
        else {

            Managers.Player.anim.Play("SpavaSoba");
        }


        livingRoom.SetActive(false);
        Kitchen.SetActive(false);
        WC.SetActive(false);
        lastLoadedRoom = Rooms.LivingRoom2;
        BedRoom.SetActive(false);
        Supermarket.SetActive(false);

        PlayButton.interactable = true;
        SleepButton.interactable = true;
        WcButton.interactable = true;
        EatButton.interactable = true;

        playHighLight.SetActive(false);
        eatHighLight.SetActive(false);
        wcHighLight.SetActive(false);
        sleepHighLight.SetActive(false);

        if (ShopPanel.activeInHierarchy)
        {

            adsUnity.HideBanner();
        }
    }
    /// <summary>
    /// The three food items are put back on their left, right and centre marks on each entry. A
    /// sleeping character is woken first, with living-room placement and the lamp toggled, before
    /// the main block.
    /// </summary>
    public void goToKitchen()
    {



        DestroyFoam();
        SenkaGO.SetActive(false);
        StopCoroutine("MopsKrece");
        ZvukKolajder.SetActive(false);


        playPercentButton.SetActive(false);
        eatPercentButton.SetActive(true);
        wcPercentButton.SetActive(false);
        sleepPercentButton.SetActive(false);
        Hrana1.transform.position = PozicijalevoKujna.transform.position;
        Hrana2.transform.position = PozicijadesnoKujna.transform.position;
        Hrana3.transform.position = PozicijacentarKujna.transform.position;
        LivingRoom2.SetActive(false);

        adsUnity.ShowInterstitial("KujnaLok");

        if (InterStitial.activeInHierarchy || Managers.Level.levelUpCanvas.activeInHierarchy || OdgledaoVideoPanel.activeInHierarchy)
        {
            adsUnity.HideBanner();
        }
        else
        {

            adsUnity.ShowBanner();
        }



        Managers.Arrangement.ArrangementMode(false);
        Age1 = PlayerPrefs.GetInt("ChildMode");
        Character.transform.localScale = KitchenScale;
        if (Managers.Player.isAwake)
        {
            if (!ShopPanel.activeInHierarchy)
            {
                Managers.Player.anim.Play("Idle");

            }
            else
            {
                Managers.Player.anim.Play("Arrangment");
            }
        }
        else {
            Character.transform.position = CharacterLivingRoomPostion;
            Character.transform.rotation = Quaternion.Euler(CharacterLivingRoomRotation);
            Managers.Player.anim.Play("Idle");
            Managers.Player.isAwake = true;
            GameObject.Find("lamp").SendMessage("Toggle");
        }
        SleepPotion.SetActive(false);


        DestroyZEf();
        Cancel();

        soapCollider.SetActive(false);



        if (!PlayGuitar.isOpen && !OpenPause && !Managers.Arrangement.isActiveArrangment && !Managers.Wardrobe.isActiveWarderobe)
        {



            if (Ui.OpenPanel)
            {
                ButonsMain.SetActive(false);
            }
            else
            {

                ButonsMain.SetActive(true);
            }



            if (!Managers.Player.isAwake)
            {
                Character.transform.position = PausePosition;
            }
            else
            {
                ArrangeIcon.SetActive(true);
                // The spot depends on the level: at level 6 or above CharacterKitchenPostion is
                // used, and at level 5 or below CharacterKitchenPostionMala.
                if (Managers.Level.level > 5)
                {
                    Character.transform.position = CharacterKitchenPostion;
                }
                else
                {
                    Character.transform.position = CharacterKitchenPostionMala;
                }
                Character.transform.rotation = Quaternion.Euler(CharacterKitchenRotation);
            }
            GlobalAudioSource.clip = NexTRoom;
            GlobalAudioSource.Play();

            if (!Managers.Player.wc.numberTwo)
            {
                Play.SetActive(false);
                Guitar.SetActive(false);
                WarderobeIcon.SetActive(false);
                playCollider.SetActive(true);
                footCollider.SetActive(true);
                footCollider2.SetActive(true);
                eatCollider.SetActive(false);

                HUD.SetActive(true);
                livingRoom.SetActive(false);
                Kitchen.SetActive(true);
                WC.SetActive(false);
                BedRoom.SetActive(false);
                Supermarket.SetActive(false);
                playHighLight.SetActive(false);
                eatHighLight.SetActive(true);
                wcHighLight.SetActive(false);
                sleepHighLight.SetActive(false);
                currentArrangementCanvas = KitchenArrangementCanvas;
                // Food left in the supermarket cart is removed only when coming from the
                // supermarket. The inventory is then hidden, cleared and rebuilt in that order, so
                // the kitchen shows fresh items.
                if (lastLoadedRoom == Rooms.Supermarket)
                {
                    Managers.FoodShelf.DestroyFoodFromCart();
                }
                Managers.Inventory.HideFoodContainers();
                Managers.Inventory.DeleteItems();
                Managers.Inventory.InstantiateItem();
                lastLoadedRoom = Rooms.Kitchen;
                isInBedRoom = false;
                SaveLastRoom();
                PlayButton.interactable = true;
                SleepButton.interactable = true;
                WcButton.interactable = true;
                EatButton.interactable = false;
            }


        }


        // Every kitchen visit during the tutorial sets the stage to 3, whichever stage was
        // running.
        if (!PlayerPrefs.HasKey("firstLaunch"))
        {
            MiniGameIconica.SetActive(false);
            CetkaIkonica.SetActive(false);
            PrstWc.SetActive(false);
            PrstEat.SetActive(false);
            Managers.Room.TutorijalKorak = 3;
        }
        else
        {
            CetkaIkonicaKujna.SetActive(true);
            FriziderIkonicaKujna.SetActive(true);
            ReklamaIkonicaKujna.SetActive(true);
        }

        Loading.Interstitial = false;

        if (ShopPanel.activeInHierarchy)
        {

            adsUnity.HideBanner();
        }
    }
    /// <summary>
    /// A one-time "ulaz" play when Loading.mase is set and the bedroom is not active. The flag is
    /// cleared so it does not repeat.
    /// </summary>
    public void MaseInterstitial()
    {
        if (Loading.mase && !Managers.Room.BedRoom.activeInHierarchy)
        {
            Managers.Player.anim.Play("ulaz");
            Loading.mase = false;
        }
    }
    /// <summary>
    /// Waits 0.1 s before playing "kad padne" on the WC prop animator, letting the room switch
    /// first.
    /// </summary>
    IEnumerator PogledajWC()
    {
        yield return new WaitForSeconds(0.1f);
        Wcpadajuci.Play("kad padne");

    }
    /// <summary>
    /// Switches to the WC camera with the shower and washing views off. The main block runs only
    /// when no guitar or pause is open. A sleeping character is woken first, then wc.value and uwc
    /// choose the toilet state. The room, highlight and save are applied after that choice.
    /// </summary>
    public void goToWC()
    {
        SenkaGO.SetActive(false);
        Debug.Log("IDESUWC");

        blinkaj();
        StartCoroutine("Stop");
        ZvukKolajder.SetActive(false);

        WcCamera.SetActive(true);
        ShowerWc.SetActive(false);
        Halloween.SetActive(false);
        WcPranje.SetActive(false);

        WcShowerCamera.SetActive(false);
        WcPranjekamera.SetActive(false);

        playPercentButton.SetActive(false);
        eatPercentButton.SetActive(false);
        wcPercentButton.SetActive(true);
        sleepPercentButton.SetActive(false);


        LivingRoom2.SetActive(false);


        if (InterStitial.activeInHierarchy || Managers.Level.levelUpCanvas.activeInHierarchy || OdgledaoVideoPanel.activeInHierarchy)
        {
            adsUnity.HideBanner();
        }
        else
        {

            adsUnity.ShowBanner();
        }


        Managers.Arrangement.ArrangementMode(false);




        WarderobeIcon.SetActive(false);
        Character.transform.localScale = KadaScale;
        if (Ui.OpenPanel)
        {
            ButonsMain.SetActive(false);
        }
        else
        {

            ButonsMain.SetActive(true);
        }
        SleepPotion.SetActive(false);
        DestroyZEf();
        soapCollider.SetActive(false);
        Cancel();

        if (!PlayGuitar.isOpen && !OpenPause)
        {


            if (!Managers.Player.wc.numberTwo)
            {
                Play.SetActive(false);
                Guitar.SetActive(false);
                WarderobeIcon.SetActive(false);
                GlobalAudioSource.clip = NexTRoom;
                GlobalAudioSource.Play();

            }
            playCollider.SetActive(true);


            headCollider.SetActive(true);
            footCollider.SetActive(true);
            footCollider2.SetActive(true);
            eatCollider.SetActive(false);

            if (!Managers.Player.isAwake)
            {
                Character.transform.position = PausePosition;
                PlayButton.interactable = true;
                SleepButton.interactable = true;
                WcButton.interactable = false;
                EatButton.interactable = true;
                Character.transform.position = CharacterLivingRoomPostion;
                Character.transform.rotation = Quaternion.Euler(CharacterLivingRoomRotation);
                Managers.Player.anim.Play("Idle");
                Managers.Player.isAwake = true;
                GameObject.Find("lamp").SendMessage("Toggle");
            }

            HUD.SetActive(true);
            //skace
            if (Managers.Player.wc.value <= 30 && Managers.Player.isAwake && !uwc)
            {
                StartCoroutine("PogledajWC");
                brojac++;
                if (brojac > 1)
                {
                    brojac = 0;
                }
                Managers.Player.anim.SetInteger("ukojwc", brojac);
                Managers.Player.anim.Play("WcAnimSkace");
                uwc = true;
                PlayerPrefs.SetInt("WcBrojac", WcBrojac);

                ArrangeIcon.SetActive(false);
                Managers.Player.wc.numberTwo = true;
                if (!PlayerPrefs.HasKey("firstLaunch"))
                {
                    Managers.Player.wc.IncWCValue(50);
                }
                else
                {
                    Managers.Player.wc.IncWCValue(60);
                }


                GlobalAudioSource.clip = MaleUrinating;
                GlobalAudioSource.Play();
                Character.transform.position = CharacterWCPostionToilet;
                Character.transform.rotation = Quaternion.Euler(CharacterWCRotationToilet);
                Character.transform.localScale = WcToiletScale;
                PlayButton.interactable = false;
                SleepButton.interactable = false;
                WcButton.interactable = false;
                EatButton.interactable = false;
                headCollider.SetActive(false);
                playCollider.SetActive(false);
                footCollider.SetActive(false);
                footCollider2.SetActive(false);
                Managers.Arrangement.CetkaWc.SetActive(false);
                blinkafterwc = false;

            }


            else if (Managers.Player.wc.value >= 30 && Managers.Player.isAwake && uwc)
            {
                Debug.Log("IzlaziIZWc");
                uwc = false;


                Character.transform.position = CharacterWCPostion;
                Character.transform.rotation = Quaternion.Euler(CharacterWCRotation);
                Character.transform.localScale = KadaScale;
                PlayButton.interactable = true;
                SleepButton.interactable = true;
                WcButton.interactable = false;
                EatButton.interactable = true;
                blinkafterwc = true;
                Managers.Player.anim.Play("WcIzlazi");
                Wcpadajuci.Play("wc padajuci vrati");


            }
            else if (Managers.Player.wc.value >= 30 && Managers.Player.isAwake && !uwc)
            {
                Debug.Log("NormalanWC");
                Managers.Arrangement.CetkaWc.SetActive(true);

                Character.transform.position = CharacterWCPostion;
                Character.transform.rotation = Quaternion.Euler(CharacterWCRotation);
                Character.transform.localScale = KadaScale;
                PlayButton.interactable = true;
                SleepButton.interactable = true;
                WcButton.interactable = false;
                EatButton.interactable = true;
                if (!ShopPanel.activeInHierarchy)
                {
                    Managers.Player.anim.Play("Idle");
                }
                else
                {
                    Managers.Player.anim.Play("Arrangment");
                }



            }

            Debug.Log("ZoviOvde" + WC.activeInHierarchy);
            livingRoom.SetActive(false);
            Kitchen.SetActive(false);
            WC.SetActive(true);
            BedRoom.SetActive(false);
            Supermarket.SetActive(false);
            playHighLight.SetActive(false);
            eatHighLight.SetActive(false);
            wcHighLight.SetActive(true);
            sleepHighLight.SetActive(false);
            currentArrangementCanvas = WCArrangementCanvas;
            lastLoadedRoom = Rooms.WC;
            isInBedRoom = false;
            SaveLastRoom();

            DestroyZEf();
            Cancel();

            Loading.Interstitial = false;

            CanvasWC.SetActive(true);
            HudCanvas.SetActive(true);

        }





        // The shower object is turned off whichever branch ran above. During the tutorial the bin,
        // sponge and WC canvas are hidden as well.
        if (!PlayerPrefs.HasKey("firstLaunch"))
        {
            MiniGameIconica.SetActive(false);
            Canvaswc.SetActive(false);
            CetkaIkonica.SetActive(false);
            PrstWc.SetActive(false);
            Kanta.SetActive(false);
            Tus.SetActive(false);
            Sundjer.SetActive(false);
        }
        else
        {
            ReklamaIkonicaWc.SetActive(true);
            Kanta.SetActive(true);
            Canvaswc.SetActive(true);
            Sundjer.SetActive(true); 
        }
        Tus.SetActive(false);

        if (ShopPanel.activeInHierarchy)
        {

            adsUnity.HideBanner();
        }
    }


    /// <summary>
    /// The bedroom animation is chosen first by AnimacijaSpavaca and may be replaced below. In the
    /// main block an active arrangement hides the character. A sleeping character gets a 1 s Waith
    /// check, and then the character is placed on the bed spot and the room is saved.
    /// </summary>
    public void goToBedRoom()
    {
        DestroyFoam();
        SenkaGO.SetActive(false);


        StopCoroutine("MopsKrece");
        StartCoroutine("Stop");

        AnimacijaSpavaca();
        ZvukKolajder.SetActive(false);



        PrstEat.SetActive(false);




        LivingRoom2.SetActive(false);
        playPercentButton.SetActive(false);
        eatPercentButton.SetActive(false);
        wcPercentButton.SetActive(false);
        sleepPercentButton.SetActive(true);


        adsUnity.ShowInterstitial("SpavacaLok");

        if (InterStitial.activeInHierarchy || Managers.Level.levelUpCanvas.activeInHierarchy || OdgledaoVideoPanel.activeInHierarchy)
        {
            adsUnity.HideBanner();
        }
        else
        {

            adsUnity.ShowBanner();
        }



        Managers.Arrangement.ArrangementMode(false);
        soapCollider.SetActive(false);
        Character.transform.localScale = BadScale;
        if (Ui.OpenPanel)
        {
            ButonsMain.SetActive(false);
        }
        else
        {

            ButonsMain.SetActive(true);
        }
        SleepPotion.SetActive(false);

        DestroyZEf();
        Cancel();


        if (!PlayGuitar.isOpen && !OpenPause)
        {
            DestroyZEf();
            Cancel();
            GlobalAudioSource.clip = NexTRoom;
            GlobalAudioSource.Play();
            WarderobeIcon.SetActive(false);
            if (!Managers.Player.wc.numberTwo)
            {
                Play.SetActive(false);
                Guitar.SetActive(false);
                if (Managers.Player.isAwake)
                {

                    if (!Managers.Arrangement.isActiveArrangment)
                    {
                        Character.SetActive(true);
                        ArrangeIcon.SetActive(true);
                    }
                    else
                    {
                        Character.SetActive(false);
                        ArrangeIcon.SetActive(false);
                    }
                    DestroyZEf();
                    Cancel();


                }
                else if (!Managers.Player.isAwake)
                {
                    if (!Managers.Arrangement.isActiveArrangment)
                    {
                        Character.SetActive(true);
                        // One second later, StartZ cancels pending invokes only if the character
                        // woke up or left the bedroom in the meantime.
                        StartCoroutine(Waith(1f));
                    }
                    else
                    {
                        Character.SetActive(false);
                        DestroyZEf();
                        Cancel();
                    }
                    ArrangeIcon.SetActive(false);
                }
                HUD.SetActive(true);
                playCollider.SetActive(true);
                headCollider.SetActive(true);
                eatCollider.SetActive(false);
                Character.transform.position = CharacterBedRoomPostion;
                Character.transform.rotation = Quaternion.Euler(CharacterBedRoomRotation);

                livingRoom.SetActive(false);
                Kitchen.SetActive(false);
                WC.SetActive(false);
                BedRoom.SetActive(true);
                Supermarket.SetActive(false);
                playHighLight.SetActive(false);
                eatHighLight.SetActive(false);
                wcHighLight.SetActive(false);
                sleepHighLight.SetActive(true);
                currentArrangementCanvas = BedRoomArrangementCanvas;
                lastLoadedRoom = Rooms.BedRoom;
                isInBedRoom = true;
                SaveLastRoom();
                PlayButton.interactable = true;
                SleepButton.interactable = false;
                WcButton.interactable = true;
                EatButton.interactable = true;

            }


            Loading.Interstitial = false;

        }






        // In the tutorial, an awake character with sleep below 30 gets the pointer on the sleep
        // button. That pointer is then hidden again before the method ends, and "SpavacaIdleBudan"
        // is always played.
        if (!PlayerPrefs.HasKey("firstLaunch"))
        {


            if (Managers.Player.sleep.value < 30 && Managers.Player.isAwake)
            {
                PrstSpavacaDugme.SetActive(true);
            }

            PrstWc.SetActive(false);
            PrstEat.SetActive(false);
            PrstSleep.SetActive(false);
            IkonicaReklamaSpavaca.SetActive(false);



            Managers.Player.anim.Play("SpavacaIdleBudan");





        }
        else
        {

            if (Managers.Player.isAwake)
            {
                if (!ShopPanel.activeInHierarchy)
                {
                    Managers.Player.anim.Play("SpavacaIdleBudan");
                }
                else
                {
                    Managers.Player.anim.Play("Arrangment");
                }
                Debug.Log("OVDE SE BUDI");
            }
            else
            {
                Managers.Player.anim.Play("SpavaSoba");
            }
        }
        IkonicaReklamaSpavaca.SetActive(true);

        CetkaSpavaca.SetActive(true);

        PrstSpavacaDugme.SetActive(false);


        if (ShopPanel.activeInHierarchy)
        {

            adsUnity.HideBanner();
        }
    }

    /// <summary>
    /// While asleep in the bedroom, sleep below 95 plays "SpavaSoba" and above 95 plays "sp lampa";
    /// exactly 95 matches neither, and the current state stays. An awake character idles unless the
    /// shop panel is open, and MikControl.udarac is set through PonovoPozovi.
    /// </summary>
    public void AnimacijaSpavaca()
    {


        if (!Managers.Player.isAwake && BedRoom.activeInHierarchy && Managers.Player.sleep.value < 95)
        {



            Managers.Player.anim.Play("SpavaSoba");


        }


        else if (!Managers.Player.isAwake && BedRoom.activeInHierarchy && Managers.Player.sleep.value > 95)
        {


            Managers.Player.anim.Play("sp lampa");



        }
        else if (Managers.Player.isAwake)
        {


            if (!ShopPanel.activeInHierarchy)
            {
                Managers.Player.anim.Play("SpavacaIdleBudan");
            }
            StartCoroutine("PonovoPozovi");

        }


    }
    /// <summary>
    /// Sets MikControl.udarac at once. Unlike Stop, it never clears the flag itself.
    /// </summary>
    IEnumerator PonovoPozovi()
    {
        MikControl.udarac = true;
        yield return new WaitForSeconds(1f);
    }
    public void AnimacijaSpavacaSpava()
    {
        StartCoroutine("Spava");

    }
    public void AnimacijaSpavacaBudanDugme()
    {
        StartCoroutine("BudiSe");
    }
    /// <summary>
    /// After 0.2 s. Because the first test is below 95, values 85–94 take the first branch, and "sp
    /// lampa" plays only at 95 or more. For example, 90 gives "PocinjeDaSpava", 97 gives "sp
    /// lampa", and 50 while asleep outside the bedroom gives "SpavaSoba".
    /// </summary>
    IEnumerator Spava()
    {
        yield return new WaitForSeconds(0.2f);
        if (!Managers.Player.isAwake && BedRoom.activeInHierarchy && Managers.Player.sleep.value < 95)
        {
            Debug.Log("Mrs");

            Managers.Player.anim.Play("PocinjeDaSpava");



        }


        else if (!Managers.Player.isAwake && BedRoom.activeInHierarchy && Managers.Player.sleep.value >= 85)
        {
            Managers.Player.anim.Play("sp lampa");

        }
        else if (Managers.Player.sleep.value > 15 && !Managers.Player.isAwake)
        {
            Managers.Player.anim.Play("SpavaSoba");

        }
    }
    /// <summary>
    /// After 0.3 s, an awake character in the bedroom with sleep below 94 plays "BudiSe" only if
    /// the current animator state is "SpavaSoba". After the tutorial it otherwise idles. A sleeping
    /// character above 94 gets "sp lampa", and exactly 94 matches nothing.
    /// </summary>
    IEnumerator BudiSe()
    {
        yield return new WaitForSeconds(0.3f);
        if (Managers.Player.isAwake && BedRoom.activeInHierarchy && Managers.Player.sleep.value < 94)
        {

            if (Managers.Player.anim.GetCurrentAnimatorStateInfo(0).IsName("SpavaSoba"))
            {
                Managers.Player.anim.Play("BudiSe");
                Managers.Room.sleepPercentage.SetActive(false);
            }
            else if (PlayerPrefs.HasKey("firstLaunch"))
            {
                Debug.Log("GdeSi1");
                Managers.Room.sleepPercentage.SetActive(false);

                if (Managers.Player.isAwake)
                {
                    if (!ShopPanel.activeInHierarchy)
                    {
                        Managers.Player.anim.Play("SpavacaIdleBudan");
                    }
                    Debug.Log("OVDE SE BUDI");
                }
                else
                {
                    Managers.Player.anim.Play("SpavaSoba");
                }
            }




        }
        else if (Managers.Player.sleep.value > 94 && !Managers.Player.isAwake)
        {

            Managers.Player.anim.Play("sp lampa");
        }


    }



    /// <summary>
    /// The HUD is hidden and the banner is hidden both before and after the interstitial request.
    /// The room is saved as Supermarket, so a restart resumes there, and Escape returns to the
    /// kitchen through WaithSupermarket.
    /// </summary>
    public void goToSupermarket()
    {
        SenkaGO.SetActive(false);
        StartCoroutine("Stop");
        ZvukKolajder.SetActive(false);
        KujnaBiraj.SetActive(true);
        Managers.Player.anim.Play("Settings");
        adsUnity.HideBanner();
        LivingRoom2.SetActive(false);

        adsUnity.ShowInterstitial("SupermarketLok");
        Managers.Room.PlusPrst.SetActive(false);
        adsUnity.HideBanner();
        soapCollider.SetActive(false);
        GlobalAudioSource.clip = NexTRoom;
        GlobalAudioSource.Play();

        SleepPotion.SetActive(false);

        Character.transform.position = CharacterSuperMarketPosition;


        HUD.SetActive(false);
        livingRoom.SetActive(false);
        Kitchen.SetActive(false);
        WC.SetActive(false);
        BedRoom.SetActive(false);
        Supermarket.SetActive(true);
        lastLoadedRoom = Rooms.Supermarket;
        isInBedRoom = false;
        SaveLastRoom();
        Loading.Interstitial = false;
        PlusPrst.SetActive(false);
        if (!PlayerPrefs.HasKey("firstLaunch"))
        {
            PlusPrst.SetActive(false);
        }
    }

    /// <summary>
    /// The floating-notification bar follows the stored "imaFloatingIcon" string, and Sacekaj
    /// re-syncs the toggles 0.2 s later. The "Settings" animation replaces "Arrangment" in the same
    /// frame. LivingRoom is recorded rather than Settings.
    /// </summary>
    public void gotoSettings()
    {
        FloatIma = PlayerPrefs.GetString("imaFloatingIcon", "false");
        if (FloatIma.Equals("true"))
        {
            FloatNotifBar.SetActive(true);

        }
        else
        {
            FloatNotifBar.SetActive(false);
        }

        StartCoroutine("Stop");
        ZvukKolajder.SetActive(false);
        StartCoroutine("Sacekaj");
        Managers.Player.anim.Play("Arrangment");
        GlobalAudioSource.clip = NexTRoom;
        GlobalAudioSource.Play();
        Managers.Player.anim.Play("Settings");
        adsUnity.HideBanner();

        LivingRoom2.SetActive(false);



        livingRoom.SetActive(false);
        Kitchen.SetActive(false);
        WC.SetActive(false);
        BedRoom.SetActive(false);
        Supermarket.SetActive(false);
        SettingsSoba.SetActive(true);
        MiniGamesSoba.SetActive(false);
        ButonsMain.SetActive(false);

        Presvlacenje1.SetActive(false);
        lastLoadedRoom = Rooms.LivingRoom;
        Loading.Interstitial = false;


    }
    public void gotoMiniGames()
    {
        StartCoroutine("Stop");
        ZvukKolajder.SetActive(false);
        GlobalAudioSource.clip = NexTRoom;
        GlobalAudioSource.Play();
        adsUnity.HideBanner();

        LivingRoom2.SetActive(false);



        livingRoom.SetActive(false);
        Kitchen.SetActive(false);
        WC.SetActive(false);
        BedRoom.SetActive(false);
        Supermarket.SetActive(false);
        SettingsSoba.SetActive(false);
        MiniGamesSoba.SetActive(true);


        // GameObject.Find sees only active objects, so this lookup has to follow
        // MiniGamesSoba.SetActive(true) if "Content" sits under that room.
        RectTransform rt = GameObject.Find("Content").GetComponent<RectTransform>();
        rt.anchoredPosition = position;

        ButonsMain.SetActive(false);
        lastLoadedRoom = Rooms.MiniGames;
        Character.transform.localScale = CharacterPresvlacenjeScala;
        Character.transform.localPosition = CharacterPresvlacenjePos;
        Character.transform.localRotation = Quaternion.Euler(CharacterPresvlacenjeRot);
        Loading.Interstitial = false;
        Managers.Player.anim.Play("miniGame");


    }

    /// <summary>
    /// Delays the dressing room by 0.1 s after the button press.
    /// </summary>
    IEnumerator SobaGo()
    {
        yield return new WaitForSeconds(0.1f);
        goToPresvlacenje();
    }
    public void IdiUSobuZaPresvlacenje()
    {
        StartCoroutine("SobaGo");
    }
    /// <summary>
    /// Only an awake character can enter. When asleep, only the shadow, the Stop window and the
    /// sound collider change. The layout matches goToAge, but the state recorded here is
    /// Presvlacenje.
    /// </summary>
    public void goToPresvlacenje()
    {
        SenkaGO.SetActive(false);

         StartCoroutine("Stop");
        ZvukKolajder.SetActive(false);


        if (Managers.Player.isAwake)
        {
            GlobalAudioSource.clip = NexTRoom;
            GlobalAudioSource.Play();
            adsUnity.HideBanner();
            LivingRoom2.SetActive(false);
            PresvlacenjeIkonica.SetActive(false);
            ButonsMain.SetActive(false);
            Presvlacenje1.SetActive(true);




            livingRoom.SetActive(false);
            Kitchen.SetActive(false);
            WC.SetActive(false);
            BedRoom.SetActive(false);
            Supermarket.SetActive(false);
            Character.transform.localScale = CharacterPresvlacenjeScala;
            Character.transform.localPosition = CharacterPresvlacenjePos;
            Character.transform.localRotation = Quaternion.Euler(CharacterPresvlacenjeRot);
            Loading.Interstitial = false;
            lastLoadedRoom = Rooms.Presvlacenje;


            Managers.Player.anim.Play("IdlePresvlacenje");
        }


    }

    /// <summary>
    /// A view inside the WC that swaps to the shower camera and hides the HUD and WC canvases. It
    /// is blocked while wc.numberTwo is set. lastLoadedRoom is not changed, so a save here still
    /// stores WC.
    /// </summary>
    public void gotoWcShower()
    {
        Debug.Log("IdesUKadu");
        StartCoroutine("Stop");
        if (!Managers.Player.wc.numberTwo)
        {
            Managers.Player.anim.Play("KupaSe");
            GlobalAudioSource.clip = NexTRoom;
            GlobalAudioSource.Play();
            ShowerWc.SetActive(true);
            Halloween.SetActive(false);

            WcShowerCamera.SetActive(true);
            WcPranje.SetActive(false);
            WcPranjekamera.SetActive(false);
            WcCamera.SetActive(false);
            HudCanvas.SetActive(false);
            CanvasWC.SetActive(false);

            Character.transform.position = Kada2Pozicija;
            Character.transform.rotation = Quaternion.Euler(Kada2Rotacija);
            Character.transform.localScale = Kada2Scala;
        }


    }
    /// <summary>
    /// Each material slot is replaced by reading sharedMaterials, editing the copy and assigning it
    /// back. Changing the returned array alone would not affect the renderer. The renderer needs at
    /// least three material slots, and lastLoadedRoom is left as it was.
    /// </summary>
    public void gotoHalloween()
    {
        SenkaGO.SetActive(false);
        StartCoroutine("Stop");
        if (!Managers.Player.wc.numberTwo)
        {

            Managers.Player.anim.Play("Hallowen Iddle");
            GlobalAudioSource.clip = NexTRoom;
            GlobalAudioSource.Play();
            ShowerWc.SetActive(false);
            livingRoom.SetActive(false);
            LivingRoom2.SetActive(false);
            Halloween.SetActive(true);

            WcShowerCamera.SetActive(false);
            WcPranje.SetActive(false);
            WcPranjekamera.SetActive(false);
            WcCamera.SetActive(false);
            HudCanvas.SetActive(false);
            CanvasWC.SetActive(false);

            Character.transform.position = HallowenPozicija;
            Character.transform.rotation = Quaternion.Euler(HallowenRotacija);
            Character.transform.localScale = HallowenSkala;

            Material[] v = CharacterHellowen.GetComponent<Renderer>().sharedMaterials;
            v[0] = Resources.Load("Trans") as Material;
            CharacterHellowen.GetComponent<Renderer>().sharedMaterials = v;

            Material[] v1 = CharacterHellowen.GetComponent<Renderer>().sharedMaterials;
            v1[1] = Resources.Load("Trans") as Material;
            CharacterHellowen.GetComponent<Renderer>().sharedMaterials = v1;

            Material[] v2 = CharacterHellowen.GetComponent<Renderer>().sharedMaterials;
            v2[2] = Resources.Load("Haloween") as Material;
            CharacterHellowen.GetComponent<Renderer>().sharedMaterials = v2;
        }

    }
    /// <summary>
    /// The washing view inside the WC, with its own camera and pose. It is blocked while
    /// wc.numberTwo is set and does not change lastLoadedRoom.
    /// </summary>
    public void gotoWcPranje()
    {
        SenkaGO.SetActive(false);
        StartCoroutine("Stop");
        if (!Managers.Player.wc.numberTwo)
        {

            Managers.Player.anim.Play("Settings");
            GlobalAudioSource.clip = NexTRoom;
            GlobalAudioSource.Play();
            ShowerWc.SetActive(false);
            Halloween.SetActive(false);

            WcShowerCamera.SetActive(false);
            WcPranje.SetActive(true);
            WcPranjekamera.SetActive(true);
            WcCamera.SetActive(false);
            HudCanvas.SetActive(false);
            CanvasWC.SetActive(false);
            
            Character.transform.position = Kada3Pozicija;
            Character.transform.rotation = Quaternion.Euler(Kada3Rotacija);
            Character.transform.localScale = Kada3Scala;
        }
    }




    /// <summary>
    /// Resets the shared bubble count and turns off the renderer and collider of each active
    /// "sope-sphere" object instead of destroying it. Only active objects are found, and each must
    /// carry both components.
    /// </summary>
    public void DestroyFoam()
    {
        Soap.KOlkoBalonceta = 0;
        Sapunica1 = GameObject.FindGameObjectsWithTag("sope-sphere");

        foreach (GameObject balonce in Sapunica1)
        {
            balonce.GetComponent<MeshRenderer>().enabled = false;
            balonce.GetComponent<SphereCollider>().enabled = false;
        }
    }
    /// <summary>
    /// Performs the same reset as DestroyFoam.
    /// </summary>
    public void DestroyNaUdarac()
    {
        Soap.KOlkoBalonceta = 0;
        Sapunica1 = GameObject.FindGameObjectsWithTag("sope-sphere");

        foreach (GameObject balonce in Sapunica1)
        {
            balonce.GetComponent<MeshRenderer>().enabled = false;
            balonce.GetComponent<SphereCollider>().enabled = false;
        }
    }
    /// <summary>
    /// Public so other code can start the delayed StartZ check.
    /// </summary>
    public IEnumerator Waith(float time)
    {
        yield return new WaitForSeconds(time);

        StartZ();


    }
    /// <summary>
    /// Pending invokes survive only while the character is asleep and the bedroom is active.
    /// </summary>
    public void StartZ()
    {
        if (Managers.Player.isAwake || !BedRoom.activeInHierarchy)
        {
            Cancel();
        }
    }
    /// <summary>
    /// Destroys every active object tagged "ZZZ". Objects spawned after this call stay until the
    /// next room change or focus loss.
    /// </summary>
    public void DestroyZEf()
    {
        GameObject[] zEffects = GameObject.FindGameObjectsWithTag("ZZZ");
        if (zEffects != null)
        {
            foreach (GameObject zEffect in zEffects)
            {
                Destroy(zEffect);
            }
        }

    }
    /// <summary>
    /// CancelInvoke stops every Invoke and InvokeRepeating on this component. That includes the
    /// "Baners" rotation that LoadLastRoom1 starts, so the rotation also ends at any later room
    /// change.
    /// </summary>
    public void Cancel()
    {
        CancelInvoke();
    }

    void FixedUpdate()
    {


    }

    /// <summary>
    /// Resets the shared source's volume to 1 before playing, since the same AudioSource is reused
    /// for every clip.
    /// </summary>
    public void NextItem_func()
    {
        GlobalAudioSource.clip = NextItem;
        GlobalAudioSource.volume = 1.0f;
        GlobalAudioSource.Play();
    }
    public void Klik()
    {
        GlobalAudioSource.clip = Boing;
        GlobalAudioSource.volume = 1.0f;
        GlobalAudioSource.Play();
    }

    /// <summary>
    /// Goes back to the living room after 0.1 s. Halloween is switched off again after
    /// goToLivingRoom because that method turns it on first.
    /// </summary>
    IEnumerator NazadHaloween()
    {
        yield return new WaitForSeconds(0.1f);
        goToLivingRoom();
        Halloween.SetActive(false);

    }
    /// <summary>
    /// After 0.1 s, sends "NoPress" to the object named "Chest".
    /// </summary>
    IEnumerator gasiPare2()
    {
        yield return new WaitForSeconds(0.1f);
        GameObject.Find("Chest").gameObject.SendMessage("NoPress");
    }
    /// <summary>
    /// The first branch pauses only when none of the listed overlays or views is active. Otherwise
    /// the first matching else-if wins; for example, Halloween and Pare2 both active run only the
    /// Halloween branch. Escape in the shower or washing view, or with the xylophone open, matches
    /// none of the later tests and falls to the final branch, which re-enters the WC.
    /// </summary>
    public void ButtonFunctions()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && !Managers.Arrangement.isActiveArrangment && !Presvlacenje1.activeInHierarchy && !Pare2.activeInHierarchy && !InterStitial.activeInHierarchy && !Supermarket.activeInHierarchy && !Ui.OpenPanel && !Xylophone.IsOpenXyl && !Managers.Arrangement.BuyNowPanel.activeInHierarchy && !OdgledaoVideoPanel.activeInHierarchy && !Managers.Level.levelUpCanvas.activeInHierarchy && !SettingsSoba.activeInHierarchy && !MiniGamesSoba.activeInHierarchy && !Managers.Room.WcPranje.activeInHierarchy && !Managers.Room.ShowerWc.activeInHierarchy && !Managers.Room.Halloween.activeInHierarchy)
        {
            // The pause parks the character, hides the icons, saves prefs and inventory, and sets
            // MikControl.settingsOpen. NoQuit is what undoes each of these.
            OpenPause = true;
            Play.SetActive(false);
            ArrangeIcon.SetActive(false);
            WarderobeIcon.SetActive(false);
            Guitar.SetActive(false);
            MicObject.SetActive(false);
            Volume.SetActive(false);
            CoinsIcon.SetActive(false);
            Managers.Player.anim.Play("Arrangment");
            Debug.Log("Ide li ovde animacoija");

            Character.transform.position = PausePosition;



            PlayerPrefs.Save();
            Managers.Inventory.Save();
            QuitPanel.SetActive(true);
            MikControl.settingsOpen = true;
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && Halloween.activeInHierarchy)
        {
            StartCoroutine("NazadHaloween");
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && Pare2.activeInHierarchy)
        {
            StartCoroutine("gasiPare2");
            Debug.Log("Gasi li pare2");

        }

        else if (Input.GetKeyDown(KeyCode.Escape) && InterStitial.activeInHierarchy)
        {
            StartCoroutine("CloseInterstitial1");

        }
        else if (Input.GetKeyDown(KeyCode.Escape) && Managers.Arrangement.isActiveArrangment)
        {
            StartCoroutine("ClosePresvlacenje");
            Debug.Log("MRSSS1");
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && Managers.Room.Presvlacenje1.activeInHierarchy)
        {
            StartCoroutine("GoToLivingRoom1");
            Debug.Log("MRSSS");
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && MiniGamesSoba.activeInHierarchy)
        {
            StartCoroutine("WaithMiniGames");
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && SettingsSoba.activeInHierarchy)
        {
            StartCoroutine("WaithSettings");
        }
        else if (Supermarket.activeInHierarchy && Input.GetKeyDown(KeyCode.Escape))
        {
            StartCoroutine(WaithSupermarket(0.2f));
        }
        else if (Ui.OpenPanel && Input.GetKeyDown(KeyCode.Escape))
        {
            StartCoroutine("WaithNovcici");
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && Managers.Arrangement.BuyNowPanel.activeInHierarchy)
        {
            StartCoroutine(CloseBuy(0.2f));
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && OdgledaoVideoPanel.activeInHierarchy)
        {
            StartCoroutine(CloseNovcici(0.2f));
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && Managers.Level.levelUpCanvas.activeInHierarchy)
        {
            StartCoroutine(CloseNovcici1(0.2f));
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && Managers.Room.rateMenu.activeInHierarchy)
        {
            RateLater();
        }

        else if (Input.GetKeyDown(KeyCode.Escape))
        {
            StartCoroutine(gotoWCS(0.1f));
        }


    }

    /// <summary>
    /// Closes the panel after 0.2 s, sets the mixer to -3.2, and 0.2 s later brm sets -3.9.
    /// </summary>
    IEnumerator CloseInterstitial1()
    {
        yield return new WaitForSeconds(0.2f);
        CloseInterStitial();
        mixer.SetFloat("MasterVolume", -3.2f);
        StopCoroutine("Cekaj");
        StartCoroutine("brm");
    }
    IEnumerator brm()
    {
        yield return new WaitForSeconds(0.2f);
        mixer.SetFloat("MasterVolume", -3.9f);
    }



    /// <summary>
    /// The Escape path out of the dressing room, which also closes the buy-now panel.
    /// </summary>
    IEnumerator GoToLivingRoom1()
    {
        Debug.Log("OvajzaPresvlacenje");
        yield return new WaitForSeconds(0.2f);
        Presvlacenje1.SetActive(false);
        Managers.Arrangement.BuyNowPanel.SetActive(false);
        goToLivingRoom();
    }
    /// <summary>
    /// Despite its name, this is the Escape path out of arrangement mode, which also closes the
    /// buy-now panel.
    /// </summary>
    IEnumerator ClosePresvlacenje()
    {
        Debug.Log("OvajZaStvari");
        yield return new WaitForSeconds(0.2f);

        Managers.Arrangement.ArrangementMode(false);
        Managers.Arrangement.BuyNowPanel.SetActive(false);
    }


    /// <summary>
    /// Waits a fixed 0.2 s, hides the level-up canvas, and sends "ExitLevelUpSplash" to the object
    /// named "GameManagers".
    /// </summary>
    IEnumerator CloseNovcici1(float time)
    {

        yield return new WaitForSeconds(0.2f);
        Managers.Level.levelUpCanvas.SetActive(false);
        GameObject.Find("GameManagers").SendMessage("ExitLevelUpSplash");

    }
    /// <summary>
    /// Waits a fixed 0.2 s and then follows the same path as the video panel's close button.
    /// </summary>
    IEnumerator CloseNovcici(float time)
    {

        yield return new WaitForSeconds(0.2f);
        CloseVideoKraj();

    }
    IEnumerator CloseBuy(float time)
    {

        yield return new WaitForSeconds(0.2f);
        Managers.Arrangement.Close();

    }
    /// <summary>
    /// Saves prefs and inventory before Application.Quit, because nothing else in this class saves
    /// on quit.
    /// </summary>
    public void Quit()
    {
        PlayerPrefs.Save();
        Managers.Inventory.Save();
        Application.Quit();

    }
    /// <summary>
    /// The character is placed before goToLivingRoom because that method moves it only inside its
    /// guarded block.
    /// </summary>
    IEnumerator WaithSettings()
    {
        yield return new WaitForSeconds(0.2f);
        Character.transform.position = CharacterLivingRoomPostion;
        goToLivingRoom();
        MikControl.settingsOpen = false;
    }
    IEnumerator WaithMiniGames()
    {
        yield return new WaitForSeconds(0.2f);
        Character.transform.position = CharacterLivingRoomPostion;
        goToLivingRoom();
        MikControl.settingsOpen = false;
    }
    /// <summary>
    /// OpenPause is cleared first so the room method called next runs its full body instead of
    /// skipping it. The room is found by testing which one is active, in this order. The bedroom
    /// re-entry then hides the wardrobe, guitar and play icons.
    /// </summary>
    public void NoQuit()
    {
        OpenPause = false;
        MikControl.settingsOpen = false;
        Managers.Arrangement.ArrangementMode(false);
        Managers.Wardrobe.WardrobeMode(false);
        if (livingRoom.activeInHierarchy)
        {
            goToLivingRoom();

        }
        else if (Kitchen.activeInHierarchy)
        {
            goToKitchen();
        }

        else if (WC.activeInHierarchy)
        {
            goToWC();
        }
        else if (BedRoom.activeInHierarchy)
        {
            goToBedRoom();
            WarderobeIcon.SetActive(false);
            Guitar.SetActive(false);
                Play.SetActive(false);
        }
        else if (Presvlacenje1.activeInHierarchy)
        {
            goToPresvlacenje();
        }else if (LivingRoom2.activeInHierarchy)
        {
            GoToLivingRoom2();
        }
        MicObject.SetActive(true);
        Volume.SetActive(true);
        CoinsIcon.SetActive(true);
        PlayerPrefs.Save();
        Managers.Inventory.Save();
        QuitPanel.SetActive(false);

    }
    /// <summary>
    /// The Escape path out of the supermarket, which returns to the kitchen after the given delay.
    /// </summary>
    IEnumerator WaithSupermarket(float time)
    {
        yield return new WaitForSeconds(time);
        goToKitchen();
    }
    /// <summary>
    /// The fallback Escape path, which re-enters the WC after the given delay.
    /// </summary>
    IEnumerator gotoWCS(float time)
    {
        yield return new WaitForSeconds(time);
        goToWC();
    }
    /// <summary>
    /// Sends "CloseBUYfree" to the "GameManagers" object and then clears Ui.OpenPanel.
    /// </summary>
    IEnumerator WaithNovcici()
    {
        yield return new WaitForSeconds(0.1f);
        GameObject.Find("GameManagers").SendMessage("CloseBUYfree");
        Ui.OpenPanel = false;
    }
    /// <summary>
    /// The banner rotation starts only if adsUnity.TestBanner is set when this first delayed
    /// restore runs, and then repeats every 16 s.
    /// </summary>
    IEnumerator LoadLastRoom1(float time)
    {
        yield return new WaitForSeconds(time);
        LoadLastRoom();
        if (adsUnity.TestBanner)
        {

            InvokeRepeating("Baners", 0.0f, 16.0f);
        }

    }

    /// <summary>
    /// Shows the in-house banners one at a time in turn: Baner1, Baner2, Baner3, then Baner1 again.
    /// </summary>
    void Baners()
    {
        // From 0 (as set by OnApplicationFocus when offline), the first call gives 1. From 3 the
        // value becomes 4 and wraps to 1.
        adsUnity.Banneri++;
        if (adsUnity.Banneri > 3)
        {
            adsUnity.Banneri = 1;
        }
        Baner1.SetActive(adsUnity.Banneri == 1);
        Baner2.SetActive(adsUnity.Banneri == 2);
        Baner3.SetActive(adsUnity.Banneri == 3);
    }


    /// <summary>
    /// After 0.3 s, ends arrangement mode and re-enters the WC.
    /// </summary>
    IEnumerator SminkanjeGo(float Vremence)
    {
        yield return new WaitForSeconds(0.3f);
        Managers.Arrangement.ArrangementMode(false);
        goToWC();
    }

    /// <summary>
    /// Shows the video-reward panel, sets MasterVolume to -80 and reports "Kovceg_Reward" outside
    /// the editor. Closer later puts the volume back.
    /// </summary>
    public void OdgledaoVideo()
    {
        OdgledaoVideoPanel.SetActive(true);
        mixer.SetFloat("MasterVolume", -80.0f);
        if (!Application.isEditor)
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                    jo.Call("callFlurry_single", new object[] { "Kovceg_Reward" });
            }
    }
    public void CloseVideoKraj()
    {
        StartCoroutine("Closer");
    }
    /// <summary>
    /// After 1.2 s, resets the mixer, hides the panel and re-enters the saved room through
    /// LoadLastRoom.
    /// </summary>
    IEnumerator Closer()
    {
        yield return new WaitForSeconds(1.2f);
        mixer.SetFloat("MasterVolume", -3.2f);
        OdgledaoVideoPanel.SetActive(false);
        LoadLastRoom();
    }

    /// <summary>
    /// Back in the living room, "smehpartikal" plays and Partikal1 emits for 2 s until Sacekaj22
    /// turns it off.
    /// </summary>
    public void CloseSpavanje()
    {
        odgledaoNapitakSpavanje.SetActive(false);
        Managers.Room.mixer.SetFloat("MasterVolume", -3.9f);
        goToLivingRoom();
        Managers.Player.anim.Play("smehpartikal");
        Partikal1.enableEmission = true;
        StartCoroutine("Sacekaj22");
    }
    public void GasiPartikal()
    {
        Partikal1.enableEmission = false;
    }
    IEnumerator Sacekaj22()
    {
        yield return new WaitForSeconds(2f);
        GasiPartikal();
    }
    /// <summary>
    /// An off toggle stores "true", the same inversion that Sacekaj reads back.
    /// </summary>
    public void ToggleFloatNotif()
    {
        Managers.Room.GlobalAudioSource.clip = Managers.Room.Boing;
        Managers.Room.GlobalAudioSource.Play();
        if (_FloatNotif.isOn == false)
        {
            FloatNotif = "true";
            PlayerPrefs.SetString("FloatNotif", "true");

        }
        else
        {
            FloatNotif = "false";
            PlayerPrefs.SetString("FloatNotif", "false");
        }

    }
    /// <summary>
    /// Turning push notifications on, which the inversion shows as an off toggle, also asks the
    /// Android activity for the floating permission.
    /// </summary>
    public void TogglePushNotif()
    {
        Managers.Room.GlobalAudioSource.clip = Managers.Room.Boing;
        Managers.Room.GlobalAudioSource.Play();
        if (_PushNotif.isOn == false)
        {
            PushNotif = "true";
            PlayerPrefs.SetString("PushNotif", "true");
            FloatPermisison();
        }
        else
        {
            PushNotif = "false";
            PlayerPrefs.SetString("PushNotif", "false");
        }

    }
    public void FloatPermisison()
    {
        if (!Application.isEditor)
        {

            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                    jo.Call("floatPermission", new object[] { string.Empty });
            }
        }
    }
    /// <summary>
    /// A run counter that lets only the latest Stop clear the flag. A start at 0 s gets run 1 and
    /// one at 3 s gets run 2. At 4 s run 1 sees 1 ≠ 2 and leaves the flag set, and at 7 s run 2
    /// clears it.
    /// </summary>
    int _stopRun;
    IEnumerator Stop()
    {


        // The flag stays true for 4 s after the latest start: an earlier run that is still
        // waiting leaves it set.
        int run = ++_stopRun;
        MikControl.udarac = true;
        yield return new WaitForSeconds(4f);
        if (run == _stopRun)
        {
            MikControl.udarac = false;
        }


    }
    public void IdiNaNapitke()
    {
        StartCoroutine("SacekajNapitak");
    }
    /// <summary>
    /// A direct route to the supermarket. FoodShelf.PrvoDirketno runs at once and KujnaBiraj is
    /// hidden in the same frame it was shown. After 0.2 s, FoodShelf.Direktno runs before the
    /// supermarket is activated and the room is saved.
    /// </summary>
    IEnumerator SacekajNapitak()
    {
        StartCoroutine("Stop");

        KujnaBiraj.SetActive(true);
        Managers.Player.anim.Play("Settings");
        adsUnity.HideBanner();
        adsUnity.ShowInterstitial("SupermarketLok");
        adsUnity.HideBanner();
        soapCollider.SetActive(false);
        SleepPotion.SetActive(false);

        Character.transform.position = CharacterSuperMarketPosition;
        if (!PlayerPrefs.HasKey("firstLaunch"))
        {
            PlusPrst.SetActive(false);
        }
        Managers.FoodShelf.PrvoDirketno();
        Managers.Room.KujnaBiraj.SetActive(false);

        yield return new WaitForSeconds(0.2f);
        Managers.FoodShelf.Direktno();
        livingRoom.SetActive(false);
        Kitchen.SetActive(false);
        WC.SetActive(false);
        BedRoom.SetActive(false);
        LivingRoom2.SetActive(false);
        Supermarket.SetActive(true);
        lastLoadedRoom = Rooms.Supermarket;
        HUD.SetActive(false);
        isInBedRoom = false;
        SaveLastRoom();
        Loading.Interstitial = false;
        PlusPrst.SetActive(false);
    }
}
