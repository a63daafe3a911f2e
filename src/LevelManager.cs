/*
 * Tracks the player's level and XP, drives the XP slider and texts, and runs the level-up
 * sequence. Startup loads the level table from Managers.Database and the saved level and XP from
 * PlayerPrefs. addXp accumulates XP and, once the threshold is met and its gating checks pass,
 * calls levelUP. levelUP resets XP, pays coins and starts a chain of coroutines: OpenCanvas raises
 * level and shows the splash after two seconds, then Sacekaj lists the reached level's items and
 * unlocks their icons. ExitLevelUpSplash destroys those entries and returns to whichever room is
 * active.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour, IGameManager
{

    /// <summary>
    /// Set true when levelUP starts; nothing in this class sets it back to false.
    /// </summary>
    public bool IzasoLevel;
    /// <summary>
    /// Counters StvariDnevna, StvariKujna, StvariWc, StvariSpavaca and Garderoba each pair with a
    /// badge object and a Text below; Sacekaj adds one per unlocked item of that group and writes
    /// the new count to the Text.
    /// </summary>
    public int StvariDnevna;
    public int StvariKujna;
    public int StvariWc;
    public int StvariSpavaca;
    public int Garderoba;
    /// <summary>
    /// Badges that Sacekaj activates along with the counter it raises: CetkaDnevna with
    /// CdnevnaText, WarderobeIcon with WarIconText, KujnaCetka with KIcon, WcCetka with WcIcon,
    /// SpavacaCetka with SpIcon.
    /// </summary>
    public GameObject CetkaDnevna;
    public GameObject WarderobeIcon;
    public GameObject KujnaCetka;
    public GameObject WcCetka;
    public GameObject SpavacaCetka;
    public Text CdnevnaText;
    public Text WarIconText;
    public Text KIcon;
    public Text WcIcon;
    public Text SpIcon;

    //DnevnaSoba
    public GameObject PodDnevnaIkonica;
    /// <summary>
    /// Per-item icons that Sacekaj switches on when the matching item key is unlocked; they are
    /// never switched off here, except the wardrobe group.
    /// </summary>
    public GameObject ZidDnevnaIkonica;
    public GameObject OgradaDnevnaIkonica;
    public GameObject FoteljaDnevnaIkonica;
    public GameObject TepihDnevnaIkonica;
    public GameObject ProzorDnevnaIkonica;
   
    //KUJNA
    public GameObject StoKujna;
    public GameObject ZidKujna;
    public GameObject FriziderKujna;
    public GameObject ProzoriKujna;

    //WC
    public GameObject kadaWc;
    public GameObject prozoriWc;
    public GameObject zidWc;
    public GameObject VrataWc;
    public GameObject PlockeWc;
    public GameObject TepihWc;

    //Spavaca
    public GameObject krevetBed;
    public GameObject ZidBed;
    public GameObject SlikeBed;
    public GameObject PosteljinaBed;
    public GameObject LampaBed;


    //Presvlacenje
    public GameObject OdecaPres;
    public GameObject FurPress;
    public GameObject OciPres;
    public GameObject naocarePres;
    public GameObject KapePres;



    public GameObject BedRoom;

    /// <summary>
    /// Source and clip for the level-up sound, played 0.5 seconds into OpenCanvas.
    /// </summary>
    public AudioSource LevelUpAudio;
    public AudioClip LevelUpSound;

    /// <summary>
    /// PreLevel plays its "start" state and gets animkreni set to 1 when OpenCanvas begins.
    /// </summary>
    public Animator PreLevel;
    public Animator ItemChild;

    /// <summary>
    /// The slider's maximum is the threshold and its value the current XP; percentageText shows the
    /// pair as "xp/threshold", for example "40/100".
    /// </summary>
    public Slider xpSlid;
    public Text percentageText;
    public Text levelText;

    /// <summary>
    /// levelUpCanvas is the splash shown at the end of OpenCanvas. ItemsGroupe parents the clones
    /// of the UIItem prefab, which must have children named "Text" and "Image".
    /// </summary>
    public GameObject levelUpCanvas;
    public Text levelUpLevel;
    public Text levelUpCoins;
    public GameObject ItemsGroupe;
    public GameObject UIItem;

    // Sprites
    public Sprite eyes;
    public Sprite clothes;
    public Sprite fur;
    public Sprite Wall;
    public Sprite Carpet;
    public Sprite Curtain;

    public Sprite Pod;

    public Sprite Ograde;
    public Sprite Stolovi;
    public Sprite fotelje;

    public Sprite krevet;
    public Sprite Kape;

    public Sprite Window;
    public Sprite Lamp;

    public Sprite Posteljina;
    public Sprite Sporet;
    public Sprite Glasses;

    public Sprite Fridge2;
    public Sprite Tiles;
    public Sprite Krevet;
    public Sprite Fridge1;
    public Sprite kada;
    public Sprite Toilet;
   

    public Sprite Lamp1;

    public Sprite wallpicturesprite;

    /// <summary>
    /// _xp is progress within the current level and is reset to 0 on each level-up; _xpToLevelUp is
    /// the amount that completes the level.
    /// </summary>
    private float _xp;
    private float _xpToLevelUp;
    /// <summary>
    /// _maxLevel is the table count plus one, so the repeated test level &lt; _maxLevel - 1 means
    /// level &lt; _levels.Count, which keeps _levels[level] in range. With 10 entries, XP can only
    /// be gained at levels 1 to 9.
    /// </summary>
    private List<Level> _levels;
    private int _maxLevel;

    /// <summary>
    /// Splash entries: created anew by levelUP, filled by Sacekaj and destroyed by
    /// ExitLevelUpSplash, which therefore needs a level-up to have run first.
    /// </summary>
    private List<GameObject> _destroyOnExit;

    /// <summary>
    /// Scratch references to the children of the entry Sacekaj is currently filling.
    /// </summary>
    private Text _UIItemText;
    private Image _UIItemImage;
    public Sprite Plocke;

    public ManagerStatus   status { get; private set; }
    /// <summary>
    /// Starts at 1 and is saved under "level"; it is raised only in OpenCanvas.
    /// </summary>
    public int level { get; private set; }

    /// <summary>
    /// The other methods rely on the table this loads. Level N takes its threshold from list entry
    /// N (0-based), so at level 1 the second entry's Xp applies; at the cap, _xpToLevelUp keeps the
    /// value it already had.
    /// </summary>
    public void Startup()
    {
        _levels = Managers.Database.GetLevelList();
        _maxLevel = _levels.Count + 1;

        level = PlayerPrefs.GetInt("level", 1);
        _xp = PlayerPrefs.GetFloat("xp", 0);

        if (level < _maxLevel - 1)
        {
            _xpToLevelUp = _levels[level].Xp;
        }

        levelText.text = level.ToString();
        xpSlid.maxValue = _xpToLevelUp;
        xpSlid.value = _xp;
        percentageText.text = _xp + "/" + _xpToLevelUp;
        status = ManagerStatus.Started;
    }

    /// <summary>
    /// Prints the table to the console and changes nothing; the "Max level" it prints is the entry
    /// count.
    /// </summary>
    public void DisplayLevels()
    {
        print("Max level: " + _levels.Count);

        for (int i = 0; i < _levels.Count; ++i)
        {
            print("Level: " + _levels[i].Id + " | XP: " + _levels[i].Xp + " | Coins: " + _levels[i].Coins);
        }
    }

    /// <summary>
    /// Does nothing once level reaches _levels.Count. XP is saved at once. A level-up needs the
    /// threshold met, the firstLaunch key present and Managers.Player.wc.numberTwo false, so while
    /// these fail XP keeps accumulating past the threshold. Example: threshold 100, _xp 90,
    /// addXp(15) gives 105, and levelUP then resets it to 0.
    /// </summary>
    public void addXp(float xp)
    {
        if (level < _maxLevel - 1)
        {
            _xp += xp;
            PlayerPrefs.SetFloat("xp", _xp);
            xpSlid.value = _xp;

            if (_xp >= _xpToLevelUp)
            {
                if (PlayerPrefs.HasKey("firstLaunch"))
                {
                    if (!Managers.Player.wc.numberTwo)
                    {
                        levelUP();
                    }
                }
            }

            // Runs after levelUP, so right after a level-up it shows 0 against the new threshold.
            percentageText.text = _xp + "/" + _xpToLevelUp;
        }
    }

    /// <summary>
    /// Sets up the next threshold and pays coins. level itself is raised later, in OpenCanvas,
    /// after about 2 seconds, so _levels[level] here is the entry of the level being reached.
    /// </summary>
    private void levelUP()
    {          
    IzasoLevel = true;
       
            // Several Stop runs start here within one frame, so they all end about 5 seconds
            // later.
            StartCoroutine("Stop");
        adsUnity.HideBanner();
        StartCoroutine("Stop");
            // Replacing the list drops the only references to earlier entries, so
            // ExitLevelUpSplash must have destroyed them before the next level-up.
            _destroyOnExit = new List<GameObject>();   
            StartCoroutine("Stop");
            // The next threshold is the entry after the one just reached, as Startup reads it
            // after a restart; at the cap it stays as it is.
            if (level + 1 < _maxLevel - 1)
            {
                _xpToLevelUp = _levels[level + 1].Xp;
            }

            PlayerPrefs.SetFloat("xpToLevelUp", _xpToLevelUp);
            xpSlid.maxValue = _xpToLevelUp;
            StartCoroutine("Stop");
            // Progress restarts at 0; XP beyond the threshold is not carried over.
            _xp = 0;

            PlayerPrefs.SetFloat("xp", _xp);
            xpSlid.value = 0;
            StartCoroutine("Stop");
            // level has not been raised yet, so _levels[level] is the reached level's entry;
            // OpenCanvas writes the same value to levelUpCoins again.
            Managers.Coin.AddCoins(_levels[level].Coins);
            levelUpCoins.text = _levels[level].Coins.ToString();
        adsUnity.HideBanner();
        // Starts the timed part of the sequence; levelUP itself returns in the same frame.
        StartCoroutine("CekajOpet");
       
        StartCoroutine("Stop");
    }

    /// <summary>
    /// Starts OpenCanvas at once. After 2.5 seconds, half a second after OpenCanvas has raised
    /// level, it moves the character to Managers.Room.PausePosition and starts Sacekaj, which
    /// relies on level already being raised.
    /// </summary>
    IEnumerator CekajOpet()
    {
        StartCoroutine("Stop");
        StartCoroutine("OpenCanvas");
        StartCoroutine("Stop");
        yield return new WaitForSeconds(2.5f);
        Managers.Room.Character.transform.position = Managers.Room.PausePosition;
        StartCoroutine("Sacekaj");
        StartCoroutine("Stop");
        Managers.Player.anim.Play("Arrangment");
    }
  

    /// <summary>
    /// Adds one splash entry, half a second apart, per item of _levels[level - 1], which after
    /// OpenCanvas is the entry levelUP paid coins from. The guard tests the raised level, so
    /// reaching level _levels.Count lists nothing. The key is the part of the ID between its first
    /// and second hyphen, e.g. "3-carpet" gives "carpet"; an ID with no hyphen makes the index
    /// throw.
    /// </summary>
    IEnumerator Sacekaj()
    {
        Managers.Player.anim.Play("Arrangment");
        if (level < _maxLevel - 1)
        {
            for (int i = 0; i < _levels[level - 1].Items.Count; ++i)
            {

                GameObject entry = Instantiate(UIItem);
                _UIItemText = entry.transform.FindChild("Text").GetComponent<Text>();
                _UIItemImage = entry.transform.FindChild("Image").GetComponent<Image>();

                _UIItemText.text = _levels[level - 1].Items[i].Title;

                // Keys are compared case-sensitively, so bedclothes and Bedclothes need separate
                // cases. Most cases raise one group counter, show its badge and the item icon, and
                // pick a sprite. plocke and window1 only pick a sprite, and window changes
                // nothing, so the entry keeps the prefab's image.
                switch (_levels[level-1].Items[i].ID.Split('-')[1])
                {
                    case "plocke":
                        _UIItemImage.sprite = Plocke;
                        break;

                    case "window1":
                        _UIItemImage.sprite = Wall;
                        break;

                    case "carpet":
                        StvariDnevna += 1;
                        CetkaDnevna.SetActive(true);
                        TepihDnevnaIkonica.SetActive(true);
                        CdnevnaText.text = StvariDnevna.ToString();
                        _UIItemImage.sprite = Carpet;
                        break;
                    case "carpetwc":
                        StvariWc += 1;
                        WcCetka.SetActive(true);
                        TepihWc.SetActive(true);
                        WcIcon.text = StvariWc.ToString();
                        _UIItemImage.sprite = Carpet;
                        break;
                    case "room":
                        _UIItemImage.sprite = Wall;
                        StvariSpavaca += 1;
                        SpIcon.text = StvariSpavaca.ToString();
                        SpavacaCetka.SetActive(true);
                        ZidBed.SetActive(true);
                        break;
                    case "wall1":
                        _UIItemImage.sprite = Wall;
                        StvariWc += 1;
                        WcIcon.text = StvariSpavaca.ToString();
                        WcCetka.SetActive(true);
                        zidWc.SetActive(true);
                        WcIcon.text = StvariWc.ToString();
                        break;

                    case "hat":
                        Garderoba += 1;
                        WarderobeIcon.SetActive(true);
                        KapePres.SetActive(true);
                        WarIconText.text = Garderoba.ToString();
                        _UIItemImage.sprite = Kape;
                        break;


                    case "floor":
                        StvariDnevna += 1;
                        CetkaDnevna.SetActive(true);
                        PodDnevnaIkonica.SetActive(true);
                        CdnevnaText.text = StvariDnevna.ToString();
                        _UIItemImage.sprite = Pod;
                        break;
                    case "picture":
                        StvariDnevna += 1;
                        CetkaDnevna.SetActive(true);
                        FoteljaDnevnaIkonica.SetActive(true);
                        CdnevnaText.text = StvariDnevna.ToString();
                        _UIItemImage.sprite = fotelje;
                        break;

                    case "tv":
                        _UIItemImage.sprite = Ograde;
                        StvariDnevna += 1;
                        CetkaDnevna.SetActive(true);
                        OgradaDnevnaIkonica.SetActive(true);
                        CdnevnaText.text = StvariDnevna.ToString();
                        break;

                    case "wall":
                        _UIItemImage.sprite = Wall;
                        StvariDnevna += 1;
                        CetkaDnevna.SetActive(true);
                        ZidDnevnaIkonica.SetActive(true);
                        CdnevnaText.text = StvariDnevna.ToString();                      
                        break;

                    case "table":
                        _UIItemImage.sprite = Stolovi;
                        StvariKujna += 1;
                        KujnaCetka.SetActive(true);
                        StoKujna.SetActive(true);
                        KIcon.text = StvariKujna.ToString();                                           
                        break;

                    case "bedclothes":
                        _UIItemImage.sprite = Krevet;
                        StvariSpavaca += 1;
                        SpavacaCetka.SetActive(true);
                        krevetBed.SetActive(true);
                        SpIcon.text = StvariSpavaca.ToString();                        
                        break;
                    case "Bedclothes":
                        _UIItemImage.sprite = Krevet;
                        StvariSpavaca += 1;
                        SpavacaCetka.SetActive(true);
                        krevetBed.SetActive(true);
                        SpIcon.text = StvariSpavaca.ToString();
                        break;

                    case "window":
                        break;

                    case "posteljina":
                        _UIItemImage.sprite = Posteljina;
                        StvariSpavaca += 1;
                        SpavacaCetka.SetActive(true);
                        PosteljinaBed.SetActive(true);
                        SpIcon.text = StvariSpavaca.ToString();                      
                        break;

                    case "lamp":
                        _UIItemImage.sprite = Lamp;
                        StvariSpavaca += 1;
                        SpavacaCetka.SetActive(true);
                        LampaBed.SetActive(true);
                        SpIcon.text = StvariSpavaca.ToString();                       
                        break;

                    case "glasses":
                        Garderoba += 1;
                        WarderobeIcon.SetActive(true);
                        naocarePres.SetActive(true);                      
                        WarIconText.text = Garderoba.ToString();
                        _UIItemImage.sprite = Glasses;
                        break;

                    case "fur":
                        Garderoba += 1;
                        WarderobeIcon.SetActive(true);
                        FurPress.SetActive(true);                       
                        WarIconText.text = Garderoba.ToString();
                        _UIItemImage.sprite = fur;
                        break;

                    case "clothes":
                        Garderoba += 1;
                        WarderobeIcon.SetActive(true);
                        OdecaPres.SetActive(true);            
                        WarIconText.text = Garderoba.ToString();
                        _UIItemImage.sprite = clothes;
                        break;

                    case "fridge2":
                        _UIItemImage.sprite = Window;
                        StvariKujna += 1;
                        KujnaCetka.SetActive(true);
                        ProzoriKujna.SetActive(true);                      
                        KIcon.text = StvariKujna.ToString();
                        break;

                    case "wallpictures":
                        _UIItemImage.sprite = wallpicturesprite;
                        StvariSpavaca += 1;
                        SpavacaCetka.SetActive(true);
                        SlikeBed.SetActive(true);
                        SpIcon.text = StvariSpavaca.ToString();                      
                        break;

                    case "fridge1":
                        StvariKujna += 1;
                        FriziderKujna.SetActive(true);
                        KujnaCetka.SetActive(true);
                        KIcon.text = StvariKujna.ToString();
                        _UIItemImage.sprite = Fridge1;
                        break;

                    case "curtain":
                        StvariWc += 1;
                        WcCetka.SetActive(true);
                        VrataWc.SetActive(true);                       
                        WcIcon.text = StvariWc.ToString();
                        _UIItemImage.sprite = Curtain;
                        break;

                    case "tiles":
                        StvariWc += 1;
                        WcCetka.SetActive(true);
                        PlockeWc.SetActive(true);                       
                        WcIcon.text = StvariWc.ToString();
                        _UIItemImage.sprite = Tiles;
                        break;

                    case "eyes":
                        Garderoba += 1;
                        WarderobeIcon.SetActive(true);
                        OciPres.SetActive(true);                     
                        WarIconText.text = Garderoba.ToString();
                        _UIItemImage.sprite = eyes;
                        break;

                    case "toilet":
                        StvariWc += 1;
                        WcCetka.SetActive(true);
                        prozoriWc.SetActive(true);                      
                        WcIcon.text = StvariWc.ToString();
                        _UIItemImage.sprite = Toilet;
                        break;

                    case "kada":
                        StvariWc += 1;
                        WcCetka.SetActive(true);
                        kadaWc.SetActive(true);                        
                        WcIcon.text = StvariWc.ToString();
                        _UIItemImage.sprite = kada;
                        break;

                    case "1":
                        _UIItemImage.sprite = Lamp;
                        StvariSpavaca += 1;
                        SpavacaCetka.SetActive(true);
                        LampaBed.SetActive(true);
                        SpIcon.text = StvariSpavaca.ToString();
                        break;


                    // Unknown keys are logged, keep the prefab's image and count toward no group.
                    default:
                        print("Missing image for: " + _levels[level-1].Items[i].ID.Split('-')[1]);
                        break;
                }

                // Passing false keeps the prefab's local layout under the group instead of its
                // world position.
                entry.transform.SetParent(ItemsGroupe.transform, false);
                _destroyOnExit.Add(entry);
                // Entries appear 0.5 seconds apart, so four items take two seconds to list.
                yield return new WaitForSeconds(0.5f);
            }
        }
    }

    /// <summary>
    /// Destroys the listed entries, shows the banner again and re-enters the first active room in
    /// the order checked, so if several room objects are active the earlier one wins. It needs the
    /// list that levelUP creates.
    /// </summary>
    public void ExitLevelUpSplash()
    {
        for (int i = 0; i < _destroyOnExit.Count; ++i)
        {
            Destroy(_destroyOnExit[i]);
        }
        _destroyOnExit.Clear();
        adsUnity.ShowBanner();

        if (Managers.Room.livingRoom.activeInHierarchy) { Managers.Room.goToLivingRoom(); }
        else if (Managers.Room.BedRoom.activeInHierarchy)
        {
            Managers.Room.goToBedRoom();

            // In the bedroom, the idle animation depends on whether the player is awake.
            if (Managers.Player.isAwake) { Managers.Player.anim.Play("SpavacaIdleBudan");
                Debug.Log("OVDE SE BUDI");
            }
            else { Managers.Player.anim.Play("SpavaSoba"); }
          
        }
        else if (Managers.Room.WC.activeInHierarchy) { Managers.Room.goToWC(); }
        else if (Managers.Room.Kitchen.activeInHierarchy) { Managers.Room.goToKitchen(); }
        else if (Managers.Room.Presvlacenje1.activeInHierarchy) { Managers.Room.goToPresvlacenje(); }
        else if (Managers.Room.Halloween.activeInHierarchy) { Managers.Room.gotoHalloween(); }
        else if (Managers.Room.ShowerWc.activeInHierarchy) {Managers.Room.gotoWcShower(); Managers.Player.anim.Play("KupaSe"); }
    }

    /// <summary>
    /// Plays "lvl" after 0.3 seconds unless the bedroom or kitchen is active; the rooms are checked
    /// before the wait, not after it.
    /// </summary>
    IEnumerator ExitAnimacija()
    {
        if (!Managers.Room.BedRoom.activeInHierarchy && !Managers.Room.Kitchen.activeInHierarchy)
        {
            yield return new WaitForSeconds(0.3f);
            Managers.Player.anim.Play("lvl");
        }
    }
    /// <summary>
    /// Entry point that starts ExitAnimacija by name.
    /// </summary>
    public void ExitFunkcija()
    {
      
        StartCoroutine("ExitAnimacija");
    }

    public void Bla()
    {
        if (Managers.Room.livingRoom.activeInHierarchy)
        {
        }
    }

    /// <summary>
    /// At 0 s it plays the start animations and hides the banner. At 0.5 s it plays the sound. At 2
    /// s it writes the coins, raises level by one, saves it and shows the splash; code indexing
    /// with level after this sees the raised value.
    /// </summary>
    IEnumerator OpenCanvas()
    {
        Managers.Player.anim.Play("Arrangment");
        adsUnity.HideBanner();
        PreLevel.Play("start");
        PreLevel.SetInteger("animkreni", 1);
        yield return new WaitForSeconds(0.5f);
        LevelUpAudio.clip = LevelUpSound;
        LevelUpAudio.Play();
        yield return new WaitForSeconds(1.5f);     
        // Read before the increment, so it still shows the reached level's coins.
        levelUpCoins.text = _levels[level].Coins.ToString();
        level += 1;
        levelText.text = level.ToString();
        levelUpLevel.text = level.ToString();
        // The level is saved here, two seconds after levelUP saved the reset XP.
        PlayerPrefs.SetInt("level", level);
        levelUpCanvas.SetActive(true);
        adsUnity.HideBanner();
        adsUnity.HideBanner();
    }

    /// <summary>
    /// Holds MikControl.udarac true for 5 seconds. The runs are independent, so when several
    /// overlap, the first to finish clears the flag even if a later one still has time left.
    /// </summary>
    IEnumerator Stop()
    {
        MikControl.udarac = true;
        yield return new WaitForSeconds(5f);
        MikControl.udarac = false;
    }

    /// <summary>
    /// Hides the five wardrobe icons; Garderoba and its badge stay as they are.
    /// </summary>
    public void GasiGarderobu()
    {
        OdecaPres.SetActive(false);
        FurPress.SetActive(false);
        OciPres.SetActive(false);
        KapePres.SetActive(false);
        naocarePres.SetActive(false);
    }
}
