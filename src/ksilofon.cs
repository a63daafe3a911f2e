/*
 * Plays one of eight note clips through a single assigned AudioSource when a key handler is
 * called, with a strike animation on the character. RequireComponent adds an AudioSource to this
 * object, but the notes play through whichever source the Ksilofon field references.
 */
using UnityEngine;
using UnityEngine.UI;


[RequireComponent(typeof(AudioSource))]
public class ksilofon : MonoBehaviour
{
    public AudioClip C5;
    public AudioClip D5;
    public AudioClip E5;
    public AudioClip F5;
    public AudioClip G5;
    public AudioClip A5;
    public AudioClip H5;

    public AudioClip C6;

    public AudioSource Ksilofon;

    // Use this for initialization
    void Start()
    {
     

    }
    /// <summary>
    /// Every handler sets the clip and a volume of 0.5 before Play. Because one source is shared, a
    /// new note restarts it and cuts the previous note off.
    /// </summary>
    public void C5_func()
    {
        Ksilofon.clip = C5;
        Ksilofon.volume = 0.5f;

        // Strike animations alternate by key: C5, E5, G5 and H5 use udarac2, and the other four
        // use udarac1.
        Managers.Player.anim.Play("ksilofon udarac2");

        Ksilofon.Play();
    }
    public void D5_func()
    {
        Ksilofon.clip = D5;
        Ksilofon.volume = 0.5f;

        Managers.Player.anim.Play("ksilofon udarac1");

        Ksilofon.Play();
    }

    public void E5_func()
    {
        Ksilofon.clip = E5;
        Ksilofon.volume = 0.5f;
        Managers.Player.anim.Play("ksilofon udarac2");

        Ksilofon.Play();
    }

    public void F5_func()
    {
        Ksilofon.clip = F5;
        Ksilofon.volume = 0.5f;
        Managers.Player.anim.Play("ksilofon udarac1");

        Ksilofon.Play();
    }
    public void G5_func()
    {
        Ksilofon.clip = G5;
        Ksilofon.volume = 0.5f;
        Managers.Player.anim.Play("ksilofon udarac2");

        Ksilofon.Play();
    }
    public void A5_func()
    {
        Ksilofon.clip = A5;
        Ksilofon.volume = 0.5f;
        Managers.Player.anim.Play("ksilofon udarac1");

        Ksilofon.Play();
    }
    public void H5_func()
    {
        Ksilofon.clip = H5;
        Ksilofon.volume = 0.5f;
        Managers.Player.anim.Play("ksilofon udarac2");

        Ksilofon.Play();
    }
    public void C6_func()
    {
        Ksilofon.clip = C6;
        Ksilofon.volume = 0.5f;
        Managers.Player.anim.Play("ksilofon udarac1");

        Ksilofon.Play();
    }


}
