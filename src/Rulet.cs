/*
 * Runs a prize wheel. Spin gives DirectionZ a random speed, Update turns Circle by it and lets it
 * decay, and the trigger on this object records in StaJeStao the last named segment it entered.
 * After a press, once the speed reaches zero, Sacekaj plays the closing light animation.
 * OpenNagrada then shows that segment's prize object and the _Button1 claim button, and Dugme pays
 * the prize. CloseRulet resets the wheel, and OnEnable and OdgledaoVideo reset it the same way, so
 * each opening starts stopped with every prize hidden.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Rulet : MonoBehaviour
{
    public GameObject Circle;
    public AudioSource Zvuk;
    public AudioClip SpinZ;
    public AudioClip Bravo;
    public float DirectionZ;
    public float Speed;
    public Button SpinButton;
    /// <summary>
    /// While true, Update does not slow the wheel. Update sets it when the speed hits zero, and
    /// Okrecese clears it 0.5 s after a spin starts.
    /// </summary>
    bool OkreceSe;
    /// <summary>
    /// Code of the segment the trigger last touched, 1 to 12, matching _Prefab1 to _Prefab12 and
    /// the rewards in Dugme. 0 means none and keeps _Button1 hidden.
    /// </summary>
    int StaJeStao;
    /// <summary>
    /// True from Spin until Sacekaj or Dugme clears it; while set, Update drives the light
    /// animation speed from the wheel speed.
    /// </summary>
    bool vrtiSe;

    public GameObject _Prefab1;
    public GameObject _Prefab2;
    public GameObject _Prefab3;
    public GameObject _Prefab4;
    public GameObject _Prefab5;
    public GameObject _Prefab6;
    public GameObject _Prefab7;
    public GameObject _Prefab8;
    public GameObject _Prefab9;
    public GameObject _Prefab10;
    public GameObject _Prefab11;
    public GameObject _Prefab12;

    public GameObject _Button1;
    public Animator kruzici;

    private float brzinaAnimatora;
    /// <summary>
    /// Static flag set by Spin and cleared when Update hands off to Sacekaj, so the end-of-spin
    /// sequence starts once per press.
    /// </summary>
    public static bool pretisnutodugme = false;
    private void OnEnable()
    {

        adsUnity.HideBanner();
        pretisnutodugme = false;
        _Button1.SetActive(false);
        DirectionZ = 0.1f;
        DirectionZ = 0f;
        SpinButton.interactable = true;
        StartCoroutine("MrdniGa");
        _Prefab1.SetActive(false);
        _Prefab2.SetActive(false);
        _Prefab3.SetActive(false);
        _Prefab4.SetActive(false);
        _Prefab5.SetActive(false);
        _Prefab6.SetActive(false);
        _Prefab7.SetActive(false);
        _Prefab8.SetActive(false);
        _Prefab9.SetActive(false);
        _Prefab10.SetActive(false);
        _Prefab11.SetActive(false);
        _Prefab12.SetActive(false);
        Managers.Player.anim.Play("Settings");
        vrtiSe = false;
        brzinaAnimatora = 1f;
        kruzici.speed = brzinaAnimatora;
        kruzici.Play("svetlaIdle");


    }
    /// <summary>
    /// Resets the wheel for another spin like OnEnable, but also moves the character to the pause
    /// position at once, besides the delayed move in MrdniGa.
    /// </summary>
    public void OdgledaoVideo()
    {
        adsUnity.HideBanner();
        pretisnutodugme = false;

        DirectionZ = 0.1f;

        Managers.Room.Character.transform.position = Managers.Room.PausePosition;
        DirectionZ = 0f;
        SpinButton.interactable = true;
        StartCoroutine("MrdniGa");
        _Prefab1.SetActive(false);
        _Prefab2.SetActive(false);
        _Prefab3.SetActive(false);
        _Prefab4.SetActive(false);
        _Prefab5.SetActive(false);
        _Prefab6.SetActive(false);
        _Prefab7.SetActive(false);
        _Prefab8.SetActive(false);
        _Prefab9.SetActive(false);
        _Prefab10.SetActive(false);
        _Prefab11.SetActive(false);
        _Prefab12.SetActive(false);
        _Button1.SetActive(false);

    }
    /// <summary>
    /// Waits 1.5 s, then moves the character to Managers.Room.PausePosition and hides the banner a
    /// second time.
    /// </summary>
    IEnumerator MrdniGa()
    {
        yield return new WaitForSeconds(1.5f);
        Managers.Room.Character.transform.position = Managers.Room.PausePosition;
        adsUnity.HideBanner();
    }
    void Update()
    {

        // Keeps the claim button hidden every frame while no segment has been recorded.
        if (StaJeStao == 0)
        {
            _Button1.SetActive(false);
        }

        // The rotation rate is DirectionZ times 20 degrees per second; at DirectionZ 20 the wheel
        // turns 400 degrees a second.
        Circle.transform.Rotate(new Vector3(0, 0, DirectionZ) * Time.deltaTime * 20);
        if (vrtiSe)
        {
            // The light animation speed follows the wheel: DirectionZ 20 gives speed 4, and
            // anything at or below 2 gives 1. spinujeSe applies it and calls Play on svetlaSpin
            // each frame.
            if (DirectionZ > 2f)
            {
                brzinaAnimatora = DirectionZ / 5;
            }
            else { brzinaAnimatora = 1f; }
            StartCoroutine(spinujeSe());
        }
        else
        {
            brzinaAnimatora = 1f;
        }

        if (!OkreceSe)
        {
            // Decays the speed by 4 per second, so a start speed of 17 to 27 needs about 4.25 to
            // 6.75 s of decay to stop.
            DirectionZ -= Time.deltaTime * 4;
        }

        // Clamping at zero and setting OkreceSe halts the decay, so DirectionZ stays exactly 0,
        // which the equality test below needs.
        if (DirectionZ < 0f)
        {
            DirectionZ = 0f;
            OkreceSe = true;
            brzinaAnimatora = 1f;

        }

        // Fires once when a pressed spin has stopped. StartCoroutine runs Okrecese up to its first
        // yield inside Spin, so DirectionZ is already above zero before this check first sees the
        // flag.
        if (pretisnutodugme && DirectionZ == 0)
        {
            pretisnutodugme = false;
            StartCoroutine("Sacekaj");
        }


    }

    IEnumerator spinujeSe()
    {
        kruzici.speed = brzinaAnimatora;
        kruzici.Play("svetlaSpin");
        yield return new WaitForSeconds(0.25f);
    }
    /// <summary>
    /// Ends a spin: after 0.9 s it plays svetlaEnde at speed 1.5, then after 1.9 s more it shows
    /// the prize, 2.8 s in all.
    /// </summary>
    IEnumerator Sacekaj()
    {
        vrtiSe = false;
        brzinaAnimatora = 1.5f;
        kruzici.speed = brzinaAnimatora;
        yield return new WaitForSeconds(0.9f);
        brzinaAnimatora = 1.5f;
        kruzici.speed = brzinaAnimatora;
        kruzici.Play("svetlaEnde");
        Debug.Log("Ovde poziva ende");
        yield return new WaitForSeconds(1.9f);

        OpenNagrada();
    }



    /// <summary>
    /// Button handler: disables SpinButton until a reset re-enables it, and sets the flags Update
    /// uses to detect the stop.
    /// </summary>
    public void Spin()
    {

        Debug.Log("Spin");
        vrtiSe = true;
        triggerArrow.noZvuk = false;
        pretisnutodugme = true;
        SpinButton.interactable = false;
        StartCoroutine("Okrecese");
    }
    /// <summary>
    /// Plays the spin sound and picks a start speed from 17 to 27. The 0.5 s wait before clearing
    /// OkreceSe delays the decay only if OkreceSe was already true.
    /// </summary>
    IEnumerator Okrecese()
    {
        Zvuk.clip = SpinZ;
        Zvuk.Play();
        DirectionZ = UnityEngine.Random.Range(17f, 27f);
        yield return new WaitForSeconds(0.5f);
        OkreceSe = false;
    }




    /// <summary>
    /// Maps each segment collider's GameObject name to a code from 1 to 12, and names not listed
    /// leave StaJeStao unchanged. Each entry overwrites the last, so the value at rest is the last
    /// segment entered.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "5")
        {
            StaJeStao = 1;
        }
        else if (other.gameObject.name == "500")
        {
            StaJeStao = 2;
        }
        else if (other.gameObject.name == "NapitakSrecan")
        {
            StaJeStao = 3;
        }
        else if (other.gameObject.name == "300")
        {
            StaJeStao = 4;
        }
        else if (other.gameObject.name == "Spavanje")
        {
            StaJeStao = 5;
        }
        else if (other.gameObject.name == "100")
        {
            StaJeStao = 6;
        }
        else if (other.gameObject.name == "Max")
        {
            StaJeStao = 7;
        }
        else if (other.gameObject.name == "1000")
        {
            StaJeStao = 8;
        }
        else if (other.gameObject.name == "50")
        {
            StaJeStao = 9;
        }
        else if (other.gameObject.name == "30")
        {
            StaJeStao = 10;
        }
        else if (other.gameObject.name == "Jedenje")
        {
            StaJeStao = 11;
        }
        else if (other.gameObject.name == "15")
        {
            StaJeStao = 12;
        }
    }
    /// <summary>
    /// Shows the prize object for StaJeStao together with _Button1; with 0 or any value outside 1
    /// to 12, nothing is shown.
    /// </summary>
    public void OpenNagrada()
    {

        brzinaAnimatora = 1f;
        if (StaJeStao == 0)
        {
            _Button1.SetActive(false);

        }
        if (StaJeStao == 1)
        {
            _Prefab1.SetActive(true);
            _Button1.SetActive(true);
        }
        else if (StaJeStao == 2)
        {
            _Prefab2.SetActive(true);
            _Button1.SetActive(true);
        }
        else if (StaJeStao == 3)
        {
            _Prefab3.SetActive(true);
            _Button1.SetActive(true);
        }
        else if (StaJeStao == 4)
        {
            _Prefab4.SetActive(true);
            _Button1.SetActive(true);
        }
        else if (StaJeStao == 5)
        {
            _Prefab5.SetActive(true);
            _Button1.SetActive(true);
        }
        else if (StaJeStao == 6)
        {
            _Prefab6.SetActive(true);
            _Button1.SetActive(true);
        }
        else if (StaJeStao == 7)
        {
            _Prefab7.SetActive(true);
            _Button1.SetActive(true);
        }
        else if (StaJeStao == 8)
        {
            _Prefab8.SetActive(true);
            _Button1.SetActive(true);
        }
        else if (StaJeStao == 9)
        {
            _Prefab9.SetActive(true);
            _Button1.SetActive(true);
        }
        else if (StaJeStao == 10)
        {
            _Prefab10.SetActive(true);
            _Button1.SetActive(true);
        }
        else if (StaJeStao == 11)
        {
            _Prefab11.SetActive(true);
            _Button1.SetActive(true);
        }
        else if (StaJeStao == 12)
        {
            _Prefab12.SetActive(true);
            _Button1.SetActive(true);
        }


    }


    /// <summary>
    /// Claim handler: returns the lights to idle and grants the reward for StaJeStao, coins for
    /// codes 1, 2, 4, 6, 8, 9, 10 and 12 and a full stat for 3, 5, 7 and 11. StaJeStao is not
    /// cleared here; it stays until Cekaj resets it.
    /// </summary>
    public void Dugme()
    {
        vrtiSe = false;
        brzinaAnimatora = 1f;
        kruzici.speed = brzinaAnimatora;
        kruzici.Play("svetlaIdle");
        pretisnutodugme = false;
        if (StaJeStao == 1)
        {
            Managers.Coin.AddCoins(5);
        }
        else if (StaJeStao == 2)
        {
            Managers.Coin.AddCoins(500);
        }
        else if (StaJeStao == 3)
        {
            //BAVI!!!
            Managers.Player.play.value = 100f;
            // Sets the slider to the new value so the UI shows it.
            Managers.Player.play.slid.value = Managers.Player.play.value;
            // Writes PlayerPrefs to disk right after the stat change.
            PlayerPrefs.Save();
        }
        else if (StaJeStao == 4)
        {
            Managers.Coin.AddCoins(300);
        }
        else if (StaJeStao == 5)
        {
            //spava!!!!
            Managers.Player.sleep.value = 100f;
            Managers.Player.sleep.slid.value = Managers.Player.sleep.value;
            PlayerPrefs.Save();
        }
        else if (StaJeStao == 6)
        {
            Managers.Coin.AddCoins(100);
        }
        else if (StaJeStao == 7)
        {
            //SVE!!!!!
            Managers.Player.play.value = 100f;
            Managers.Player.play.slid.value = Managers.Player.play.value;
            Managers.Player.sleep.value = 100f;
            Managers.Player.sleep.slid.value = Managers.Player.sleep.value;
            Managers.Player.wc.value = 100f;
            Managers.Player.wc.slid.value = Managers.Player.wc.value;
            Managers.Player.eat.value = 100f;
            Managers.Player.eat.slid.value = Managers.Player.eat.value;
            PlayerPrefs.Save();
        }
        else if (StaJeStao == 8)
        {

            Managers.Coin.AddCoins(1000);
        }
        else if (StaJeStao == 9)
        {

            Managers.Coin.AddCoins(50);
        }
        else if (StaJeStao == 10)
        {

            Managers.Coin.AddCoins(30);
        }
        else if (StaJeStao == 11)
        {
            //jede!!!
            Managers.Player.eat.value = 100f;
            Managers.Player.eat.slid.value = Managers.Player.eat.value;
            PlayerPrefs.Save();
        }
        else if (StaJeStao == 12)
        {

            Managers.Coin.AddCoins(15);
        }


    }
    /// <summary>
    /// Starts Cekaj, which resets the wheel at once and hides the prize objects after 1 s.
    /// </summary>
    public void CloseRulet()
    {
        StartCoroutine("Cekaj");
    }

    IEnumerator Cekaj()
    {
        Managers.Player.anim.Play("Idle");
        pretisnutodugme = false;
        OkreceSe = false;
        // Sets the exposed mixer parameter MasterVolume to -3.9 dB before the Boing clip plays.
        Managers.Room.mixer.SetFloat("MasterVolume", -3.9f);
        Managers.Room.GlobalAudioSource.clip = Managers.Room.Boing;
        Managers.Room.GlobalAudioSource.Play();
        DirectionZ = 0f;
        SpinButton.interactable = true;
        StartCoroutine("MrdniGa");
        yield return new WaitForSeconds(1f);
        // Clearing StaJeStao lets Update hide _Button1 from the next frame on.
        StaJeStao = 0;



        _Prefab1.SetActive(false);
        _Prefab2.SetActive(false);
        _Prefab3.SetActive(false);
        _Prefab4.SetActive(false);
        _Prefab5.SetActive(false);
        _Prefab6.SetActive(false);
        _Prefab7.SetActive(false);
        _Prefab8.SetActive(false);
        _Prefab9.SetActive(false);
        _Prefab10.SetActive(false);
        _Prefab11.SetActive(false);
        _Prefab12.SetActive(false);

    }
    /// <summary>
    /// Hides the claim button without touching the recorded segment or the prize objects.
    /// </summary>
    public void UgasiStrelicu()
    {
        _Button1.SetActive(false);
    }



}
