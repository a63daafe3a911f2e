/*
 * Plays one of five washing clips through the required AudioSource, and each public method sets
 * its own clip and volume before playing. Awake must run first to fetch the source. Voda plays at
 * 0.3, Sapunica at 0.5 and the other three at 0.7.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class PranjeSound : MonoBehaviour
{

    public AudioSource _audioSrc;
    public AudioClip Sapunica;
    public AudioClip Prazan;
    public AudioClip Sapun;
    public AudioClip Voda;
    public AudioClip Zvezdice;
    public static bool kliknuto = false;

    public void Awake()
    {
        // Replaces any _audioSrc assigned in the Inspector with the source on this object.
        _audioSrc = GetComponent<AudioSource>();
    }
    public void prazno()
    {
        _audioSrc.clip = Prazan;
        _audioSrc.volume = 0.7f;
        _audioSrc.Play();
    }

    public void sapunica()
    {
        _audioSrc.clip = Sapunica;
        _audioSrc.volume = 0.5f;
        _audioSrc.Play();
    }

    public void sapun()
    {
        _audioSrc.clip = Sapun;
        _audioSrc.volume = 0.7f;
        _audioSrc.Play();
    }

    public void voda()
    {
        _audioSrc.clip = Voda;
        _audioSrc.volume = 0.3f;
        _audioSrc.Play();
    }

    public void zvezdice()
    {
        _audioSrc.clip = Zvezdice;
        _audioSrc.volume = 0.7f;
        _audioSrc.Play();
    }
}
