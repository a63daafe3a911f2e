/*
 * Lets the player drag a shower over the pet. Pressing starts the sound, particles and drip
 * animation and spawns a Unistivac object. Each drag frame moves the shower inside a clamped box,
 * may spawn another Unistivac and raises wc. Releasing may pay 3 coins, glides the shower back to
 * its start and counts the visible objects tagged sope-sphere. ProveriJosJednom recounts after 1.5
 * s to end the bath, and Brojac reads that count at 2 s to clear the soap count.
 * Soap.KOlkoBalonceta, MozeNovcici and WcBroj carry state between these steps.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShowerController : MonoBehaviour
{
    public Animator image;
    int BrojacSapun;
    public GameObject SapunicaBrojac;
    public ParticleSystem emit;
    public Soap soap;
    public static bool MrdaTus;
    Vector3 _startPosition;
    Vector3 _screenPoint;

    Coroutine _returnToStart;
    float _removeCNT;
    private AudioSource _showerSound;
    public GameObject Unistivac;
    GameObject[] respown;

    public  Animator Novcici;
    public  Animator Novcici1;
    public  Animator Novcici2;
    /// <summary>
    /// Static latch: set after a release payout and cleared once wc has moved more than 40 from
    /// WcBroj, which limits how often that payout happens.
    /// </summary>
    public static bool MozeNovcici;
    /// <summary>
    /// The wc value recorded at the last release payout.
    /// </summary>
    public float WcBroj;
    public float retrunSpeed = 1.3f;

    Vector3 _offset;
    public void Awake()
    {
        BrojacSapun = 0;
        _startPosition = gameObject.transform.position;
        _removeCNT = 0;
        _showerSound = GetComponent<AudioSource>();
    }
    void OnMouseDown()
    {

        // Example: WcBroj 50 and wc 95 give 45, which exceeds 40 and reopens the release payout.
        float wcChange = Mathf.Abs(Managers.Player.wc.value - WcBroj);
        Debug.Log(wcChange + "BRojRacunaj");

        if (wcChange > 40)
        {
            MozeNovcici = false;
        }
       
        // Stops a pending Brojac and any glide back, so neither acts on the shower while it is
        // held.
        StopCoroutine("Brojac");
        if (_returnToStart != null) StopCoroutine(_returnToStart);
        _showerSound.Play();
        emit.enableEmission = true;
        image.Play("kapljicestart");

        // The offset keeps the grab point under the cursor, at the shower's depth from the camera.
        _screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
        _offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, _screenPoint.z));

        Instantiate(Unistivac, new Vector3(transform.position.x,transform.position.y,-20), Quaternion.identity);
        if (Managers.Player.isAwake)
        {
            Managers.Player.anim.Play("SapunjaSe");
        }
    }

    void OnMouseDrag()
    {
        MrdaTus = true;
        if (!Managers.Room.OpenPause)
        {

            Vector3 cursorScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, _screenPoint.z);
            Vector3 cursorPosition = Camera.main.ScreenToWorldPoint(cursorScreenPoint) + _offset;
            // Keeps the shower within x from -5.79 to 1 and y from 5 to 9.
            cursorPosition.y = Mathf.Clamp(cursorPosition.y, 5f, 9f);
            cursorPosition.x = Mathf.Clamp(cursorPosition.x, -5.79f, 1f);
            transform.position = cursorPosition;
            // An integer roll from 0 to 9, so about 3 drag frames in 10 spawn a Unistivac.
            int roll = UnityEngine.Random.Range(0, 10);
            if (roll < 3)
            {
                Instantiate(Unistivac, new Vector3(cursorPosition.x, cursorPosition.y, -4.6f), Quaternion.identity);
            }
            // Adds 3 per OnMouseDrag call, so the total grows with the number of frames dragged.
            Managers.Player.wc.IncWCValue(3f);
            _removeCNT = 0;
            _removeCNT += Time.deltaTime;
        }

    }

    public void ShowerBAck()
    {
    }
    public void KapljiceAnim()
    {
        image.Play("kapljice");
    }
    public void OnMouseUp()
    {
        // Needs a soap count above 3, the latch clear, wc at most 95 and the pet awake. After
        // paying, WcBroj records wc for the 40-point check in OnMouseDown.
        if (Soap.KOlkoBalonceta > 3 && !MozeNovcici && Managers.Player.wc.value <= 95f && Managers.Player.isAwake)
        {
            Debug.Log("GDeSI");
            
            Managers.Coin.AddCoins(3);
            Novcici.SetInteger("Moze", 1);
            Novcici1.SetInteger("Moze", 2);
            Novcici2.SetInteger("Moze", 3);
            MozeNovcici = true;
            Debug.Log("BROJNAMOUSEUP"+WcBroj);
            WcBroj = Managers.Player.wc.value;
        }
        respown =  GameObject.FindGameObjectsWithTag("sope-sphere");
        BrojacSapun = 0;
        foreach (GameObject balon in respown)
        {
            if (balon.GetComponent<MeshRenderer>().enabled)
            {
                BrojacSapun++;
            }
            else { BrojacSapun--; }

        }
        _showerSound.Stop();
        emit.enableEmission = false;

        // Keeps the handle so the next press can stop the glide.
        _returnToStart = StartCoroutine(MoveFromTo(gameObject.transform, gameObject.transform.position, _startPosition, retrunSpeed));
        soap.RestSphereList();
        ParticleCollider._ParticleCollider = false;
        ShowerBAck();
        MrdaTus = false;
        BrojacSapun = 0;
        // Counts only bubbles whose renderer is still on; ProveriJosJednom refreshes this count at
        // 1.5 s, before Brojac reads it.
        respown = GameObject.FindGameObjectsWithTag("sope-sphere");
        foreach (GameObject balon in respown)
        {
            if (balon.GetComponent<MeshRenderer>().enabled)
            {
                BrojacSapun++;
            }

        }
        StartCoroutine("ProveriJosJednom");

        StartCoroutine("Brojac");


    }
    /// <summary>
    /// Recounts after 1.5 s, once rinsing has had time to hide bubbles. Zero bubbles ends the bath
    /// and pays 3 coins if the pet was soaped since the last one.
    /// </summary>
    IEnumerator ProveriJosJednom()
    {
        yield return new WaitForSeconds(1.5f);
        BrojacSapun = 0;
        respown = GameObject.FindGameObjectsWithTag("sope-sphere");
        foreach (GameObject balon in respown)
        {
            if (balon.GetComponent<MeshRenderer>().enabled)
            {
                BrojacSapun++;
            }

        }
        if (Managers.Player.isAwake)
        {
            if (BrojacSapun <= 0)
            {
                Managers.Player.anim.Play("kupanjac");

                image.Play("kapljice");
                // Pays once a bath: the soap count is cleared here, so a rinse with no new soaping
                // pays nothing.
                if (Soap.KOlkoBalonceta > 0 && Managers.Player.wc.value <= 100f && Managers.Player.isAwake)
                {
                    Debug.Log("GDeSI");
                   
                    Managers.Coin.AddCoins(3);
                    Novcici.SetInteger("Moze", 1);
                    Novcici1.SetInteger("Moze", 2);
                    Novcici2.SetInteger("Moze", 3);


                }
                Soap.KOlkoBalonceta = 0;
            }
            else
            {
                // Keeps the soap count positive, so a later check that finds no bubbles pays.
                Soap.KOlkoBalonceta = 1;
                Managers.Player.anim.Play("KupaSe");
                image.Play("kapljicestart");
            }
        }
    }

    public IEnumerator ReturnToStartPostion()
    {
        // Moves the shower a Time.smoothDeltaTime fraction of the remaining way once, then waits
        // 0.1 s.
        gameObject.transform.position = Vector3.Lerp(gameObject.transform.position, _startPosition, Time.smoothDeltaTime);
        yield return new WaitForSeconds(0.1f);
    }

    IEnumerator MoveFromTo(Transform objectToMove, Vector3 a, Vector3 b, float speed)
    {
        // The glide takes about distance / (speed * fixedDeltaTime * 20) fixed steps. Speed 1.3,
        // distance 4 and fixedDeltaTime 0.02 give a step of 0.13, so 8 steps. A zero distance
        // gives an infinite step and one iteration.
        float step = (speed / (a - b).magnitude) * Time.fixedDeltaTime * 20;
        float t = 0;
        while (t <= 1.0f)
        {
            t += step; // Goes from 0 to 1, incrementing by step each time
            objectToMove.position = Vector3.Lerp(a, b, t); // Move objectToMove closer to b
            yield return new WaitForFixedUpdate();         // Leave the routine and return here in the next frame
        }
        // Makes the final position exactly b, then plays animacija on this object's Animator.
        objectToMove.position = b;
        
        if (objectToMove.position.y == b.y)
        {
            Debug.Log("KADDDD");
            gameObject.GetComponent<Animator>().Play("animacija");
        }
    }




    public void Stvori()
    {
        // Spawns one Unistivac at the shower's x and y, at depth -10.
        Instantiate(Unistivac, new Vector3(transform.position.x,transform.position.y ,-10), Quaternion.identity);

    }




    /// <summary>
    /// Two seconds after release, clears the soap count if no bubbles remain and the awake pet is
    /// in neither the wc ulazi nor the wc izlazi state; otherwise the count is kept.
    /// </summary>
    public IEnumerator Brojac()
    {
        yield return new WaitForSeconds(2f);
        if (BrojacSapun <= 0)
        {
            if (Managers.Player.isAwake)
            {
                if (!Managers.Player.anim.GetCurrentAnimatorStateInfo(0).IsName("wc ulazi"))
                {
                    if (!Managers.Player.anim.GetCurrentAnimatorStateInfo(0).IsName("wc izlazi"))
                    {
                        Soap.KOlkoBalonceta = 0;
                        yield break;
                    }
               }
               
            }
        }
        Debug.Log(BrojacSapun + "KolkiJebRojac");
    }
}
