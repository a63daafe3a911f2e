/*
 * Turns pointer input on the character's collider into care actions: a short press and release
 * alternates between two belly-tap animations, and a held drag switches to the petting animation
 * and raises the play value every frame. Petting and tapping run only while ShopPanel and the
 * other listed Managers.Room panels are inactive and Soap.KOlkoBalonceta is zero, and most paths
 * also refuse during the "nastavak wc izlazi" and "WcIzlazi" states, numberTwo, ShowerWc and the
 * other rooms. OnMouseDrag sums held time into _cnt, and OnMouseUp reads and resets it to choose
 * between tap and petting end. Many paths start Stop, which keeps MikControl.udarac raised until
 * five seconds after the latest start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Play : MonoBehaviour
{

    /// <summary>
    /// Animator cached in Start from Managers.Player.anim and used for the petting and tap state
    /// checks and plays.
    /// </summary>
    private Animator _anim;
    /// <summary>
    /// Seconds of drag, summed from Time.deltaTime in OnMouseDrag and reset to 0 by OnMouseUp only
    /// when its room checks pass. Over 0.2 it allows petting after first launch, and under 0.5 at
    /// release the press counts as a tap.
    /// </summary>
    private float _cnt;
    /// <summary>
    /// Plays None1 on level-up drags and when a long press ends.
    /// </summary>
    public AudioSource Igrac;
    public AudioClip None1;
    /// <summary>
    /// Tap counter that alternates between 0 and 1 (see OnMouseUp).
    /// </summary>
    public int Brojac;
    /// <summary>
    /// Shared flag. It is set true when petting starts and false on level-up drags and on every
    /// release that reaches the tap or petting-end branch.
    /// </summary>
    public static bool NeSwipe;

    // Use this for initialization
    void Start()
    {
        // Starting at -1 makes the first tap increment to 0 and play "udarac stomak 2". The second
        // tap reaches 1 and plays "udarac stomak".
        Brojac = -1;
        _cnt = 0;
        _anim = Managers.Player.anim;
    }

    /// <summary>
    /// Unity calls this when a press lands on this object's collider. With the panels closed and
    /// neither toilet-exit state nor numberTwo active, Stop starts whichever way the room check
    /// below goes, so each such press restarts the five-second udarac window.
    /// </summary>
    void OnMouseDown()
    {
        if (!Managers.Room.ShopPanel.activeInHierarchy && Soap.KOlkoBalonceta == 0
            && !Managers.Room.SettingsSoba.activeInHierarchy && !Managers.Room.OdgledaoVideoPanel.activeInHierarchy && !Managers.Room.InterStitial.activeInHierarchy
            && !Managers.Room.odgledaoNapitakSpavanje.activeInHierarchy && !Managers.Room.Presvlacenje1.activeInHierarchy)
        {
            if (!Managers.Player.anim.GetCurrentAnimatorStateInfo(0).IsName("nastavak wc izlazi") && !Managers.Player.wc.numberTwo)
            {
                if (!Managers.Player.anim.GetCurrentAnimatorStateInfo(0).IsName("WcIzlazi") && !Managers.Room.ShowerWc.activeInHierarchy)
                {
                    if (!Managers.Room.Age.activeInHierarchy && Managers.Room.Age1 == 0 &&
                        !Managers.Room.BedRoom.activeInHierarchy &&
                        !Xylophone.IsOpenXyl &&
                        !Managers.Room.Kitchen.activeInHierarchy && !Managers.Wardrobe.isActiveWarderobe && !Managers.Player.wc.numberTwo && !Managers.Room.ShowerWc.activeInHierarchy)
                    {
                        StartCoroutine("Stop");

                    }
                    else {
                        StartCoroutine("Stop");
                    }
                }
            }
        }

    }

    /// <summary>
    /// Unity calls this on every frame the press is held after starting on this collider, so _cnt
    /// grows by the real held time. Without the firstLaunch key, petting happens only at
    /// TutorijalKorak 5 and with no delay. With the key, petting needs _cnt over 0.2 seconds.
    /// </summary>
    void OnMouseDrag()
    {
        if (!PlayerPrefs.HasKey("firstLaunch"))
        {
            // Runs on every drag frame the level-up canvas shows, ahead of and apart from the
            // petting checks below.
            if (Managers.Level.levelUpCanvas.activeInHierarchy)
            {
                Managers.Player.anim.Play("Arrangment");
                NeSwipe = false;
                Igrac.clip = None1;
                Igrac.Play();
            }
            if (Managers.Room.TutorijalKorak == 5)
            {
                if (!Managers.Room.ShopPanel.activeInHierarchy)
                {
                    if (!Managers.Player.anim.GetCurrentAnimatorStateInfo(0).IsName("nastavak wc izlazi") && !Managers.Player.wc.numberTwo)
                    {
                        if (!Managers.Player.anim.GetCurrentAnimatorStateInfo(0).IsName("WcIzlazi") && !Managers.Room.ShowerWc.activeInHierarchy)
                        {
                            if (Soap.KOlkoBalonceta == 0 && !Managers.Room.SettingsSoba.activeInHierarchy && !Managers.Room.OdgledaoVideoPanel.activeInHierarchy && !Managers.Room.InterStitial.activeInHierarchy
                        && !Managers.Room.odgledaoNapitakSpavanje.activeInHierarchy && !Managers.Room.ShowerWc.activeInHierarchy && !Managers.Room.Age.activeInHierarchy &&
                            !Managers.Room.InterStitial.activeInHierarchy &&
                            !Xylophone.IsOpenXyl && !Managers.Room.Kitchen.activeInHierarchy && !Managers.Room.Presvlacenje1.activeInHierarchy
                            && !Managers.Wardrobe.isActiveWarderobe && !Managers.Room.BedRoom.activeInHierarchy && !Managers.Room.ShowerWc.activeInHierarchy && !Managers.Room.ShowerWc.activeInHierarchy)
                            {
                                // The play value rises on every frame the checks pass, even while
                                // "mazenje2" is the current state.
                                _cnt += Time.deltaTime;
                                Managers.Player.play.IncPlayValue();
                                // "mazenje" is replayed only when layer 0 is not in "mazenje2".
                                // The replay also resets the Mazenje parameter to 0 and starts
                                // Stop and MazenjeAdd, which adds one more IncPlayValue.
                                if (!_anim.GetCurrentAnimatorStateInfo(0).IsName("mazenje2"))
                                {
                                    _anim.Play("mazenje");
                                    NeSwipe = true;
                                    Managers.Player.anim.SetInteger("Mazenje", 0);
                                    StartCoroutine("Stop");
                                    StartCoroutine("MazenjeAdd");

                                }
                                    
                            }

                        }

                    }

                }
                
            }

        }
        else
        {
           
                if (!Managers.Room.ShopPanel.activeInHierarchy)
            {
                if (Managers.Level.levelUpCanvas.activeInHierarchy)
                {
                    Managers.Player.anim.Play("Arrangment");
                    NeSwipe = false;
                    Igrac.clip = None1;
                    Igrac.Play();
                }
                if (Soap.KOlkoBalonceta == 0 && !Managers.Room.ShopPanel.activeInHierarchy && !Managers.Room.SettingsSoba.activeInHierarchy && !Managers.Room.OdgledaoVideoPanel.activeInHierarchy && !Managers.Room.InterStitial.activeInHierarchy
                    && !Managers.Room.odgledaoNapitakSpavanje.activeInHierarchy)
                {
                    if (!Managers.Player.anim.GetCurrentAnimatorStateInfo(0).IsName("nastavak wc izlazi") && !Managers.Player.wc.numberTwo)
                    {
                        if (!Managers.Player.anim.GetCurrentAnimatorStateInfo(0).IsName("WcIzlazi") && !Managers.Room.ShowerWc.activeInHierarchy && !Managers.Room.Age.activeInHierarchy &&
                            !Managers.Room.InterStitial.activeInHierarchy &&
                            !Xylophone.IsOpenXyl && !Managers.Room.Kitchen.activeInHierarchy && !Managers.Room.Presvlacenje1.activeInHierarchy
                            && !Managers.Wardrobe.isActiveWarderobe && !Managers.Room.BedRoom.activeInHierarchy && !Managers.Room.ShowerWc.activeInHierarchy && !Managers.Room.ShowerWc.activeInHierarchy)
                        {
                            _cnt += Time.deltaTime;
                            Managers.Player.play.IncPlayValue();
                            // Example: at 60 frames per second, _cnt passes 0.2 on about the
                            // thirteenth drag frame (13 × 0.0167 ≈ 0.217), so earlier frames only
                            // raise the play value.
                            if (!_anim.GetCurrentAnimatorStateInfo(0).IsName("mazenje2") && _cnt > 0.2f)
                            {
                                _anim.Play("mazenje");
                                NeSwipe = true;
                                Managers.Player.anim.SetInteger("Mazenje", 0);
                                StartCoroutine("Stop");
                                StartCoroutine("MazenjeAdd");

                            }

                        }

                    }
                }
            }

        }
        
    }

    /// <summary>
    /// The release chooses between tap and petting end by _cnt. Stop starts at the end whenever
    /// ShopPanel is closed, even if the checks inside fail.
    /// </summary>
    void OnMouseUp()
    {
        if(!Managers.Room.ShopPanel.activeInHierarchy)
        {
            if (Soap.KOlkoBalonceta == 0 && !Managers.Room.OdgledaoVideoPanel.activeInHierarchy && !Managers.Room.Presvlacenje1.activeInHierarchy && !Managers.Room.InterStitial.activeInHierarchy
                    && !Managers.Room.odgledaoNapitakSpavanje.activeInHierarchy)
            {
                if (!Managers.Level.levelUpCanvas.activeInHierarchy)
                {
                    if (!Managers.Room.ShowerWc.activeInHierarchy && !Managers.Room.Age.activeInHierarchy && !Managers.Room.BedRoom.activeInHierarchy &&
                        !Managers.Room.Kitchen.activeInHierarchy && !Managers.Wardrobe.isActiveWarderobe && !Managers.Room.ShowerWc.activeInHierarchy)
                    {
                        // A tap needs Age1 at 0 and under 0.5 seconds of drag. For example, a
                        // 0.3-second drag has already begun petting after 0.2 seconds yet still
                        // ends as a tap.
                        if (Managers.Room.Age1 == 0 && _cnt < 0.5f)
                        {
                            // Brojac goes 0 → 1, then 1 → 2 and resets to 0, so taps alternate
                            // between the two belly animations and the "stomak" parameter follows
                            // at 0 or 1.
                            Brojac++;
                            if (Brojac >= 2)
                            {
                                Brojac = 0;
                            }
                            if (Brojac >= 1)
                            {
                                Brojac = 1;
                                NeSwipe = false;
                                // The second tap of each pair cross-fades over 0.1 seconds, sets
                                // MikControl.udarac at once and starts Stop to clear it later.
                                _anim.CrossFade("udarac stomak", 0.1f);
                                Managers.Player.anim.SetInteger("stomak", Brojac);
                                MikControl.udarac = true;
                                StartCoroutine("Stop");
                            }
                            else
                            {
                                NeSwipe = false;
                                Managers.Player.anim.Play("udarac stomak 2");
                                Managers.Player.anim.SetInteger("stomak", Brojac);
                            }


                        }
                        else
                        {

                            // Longer presses end petting with a 0.07-second cross-fade to
                            // "mazenje3" and the None1 clip.
                            _anim.CrossFade("mazenje3", 0.07f);

                            StartCoroutine("Stop");
                            NeSwipe = false;
                            Debug.Log("Zovi");



                            Igrac.clip = None1;
                            Igrac.Play();

                        }
                        // Resetting here makes the next press time from zero. When the room checks
                        // fail, _cnt keeps the time from earlier presses.
                        _cnt = 0;

                    }

                }

            }

            StartCoroutine("Stop");
        }
        
    }

    /// <summary>
    /// Adds a single play increment. The 0.1-second wait ends the coroutine with nothing after it.
    /// </summary>
    IEnumerator MazenjeAdd()
    {
        Managers.Player.play.IncPlayValue();
        yield return new WaitForSeconds(0.1f);
    }

    /// <summary>
    /// Token counter for Stop. Each run takes the next value, and only the run holding the latest
    /// value may clear the flag.
    /// </summary>
    int _stopRun;

    /// <summary>
    /// Holds MikControl.udarac true for five seconds after the latest start, then clears it; an
    /// earlier run that is still waiting leaves it set.
    /// </summary>
    IEnumerator Stop()
    {
        // Example: runs started at 0 s and 3 s take tokens 1 and 2. At 5 s the first sees 2 ≠ 1
        // and leaves udarac set, and at 8 s the second clears it.
        int run = ++_stopRun;
        MikControl.udarac = true;
        yield return new WaitForSeconds(5f);
        if (run == _stopRun)
        {
            MikControl.udarac = false;
        }
    }
}
