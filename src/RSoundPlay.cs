using UnityEngine;
[RequireComponent(typeof(AudioSource))]

public class RSoundPlay : MonoBehaviour
{
    public AudioClip Anim_1;
    public AudioSource _audioSrc;

    // Awake is called when the script instance is being loaded.
    public void Awake()
    {
        _audioSrc = GetComponent<AudioSource>();
    }

    /// <summary>
    /// Plays Anim_1 at volume 0.7 and cuts off anything already playing on the source.
    /// </summary>
    public void SoundClick()
    {
        _audioSrc.clip = Anim_1;
        _audioSrc.volume = 0.7f;
        _audioSrc.Play();
        
    }
}
