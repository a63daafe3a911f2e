/*
 * Plays Anim_1 at volume 0.7 through the AudioSource on the same GameObject; RequireComponent
 * keeps that source present, and Awake fetches it.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class SettingsSoundPlayer : MonoBehaviour
{
    public AudioClip Anim_1;

    public AudioSource _audioSrc;
    // Use this for initialization
    public void Awake()
    {
        _audioSrc = GetComponent<AudioSource>();
    }

    public void SoundClick()
    {
        _audioSrc.clip = Anim_1;
        _audioSrc.volume = 0.7f;
        _audioSrc.Play();
    }

}
