using UnityEngine;

/// <summary>
/// Plays the pet's sounds; PlayHii calls PlayAnim_1 when its animator state is entered.
/// </summary>
public class CharacterSoundPlayer : MonoBehaviour
{
    public AudioClip Anim_1;
    public AudioSource _audioSrc;

    // Read by HeadTouch for the "udaracGlavaInteger" animator parameter.
    public static int udaracPada;

    public void PlayAnim_1()
    {
        _audioSrc.clip = Anim_1;
        _audioSrc.Play();
    }
}
