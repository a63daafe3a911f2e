/*
 * Plays one of two clips at volume 0.7 through one AudioSource, each call replacing the current
 * clip; the first two handlers do nothing.
 */
using UnityEngine;

public class ZSound2 : MonoBehaviour {
  public AudioClip Anim_1;
  public AudioClip Anim_2;
  public AudioSource _audioSrc;

  public void ZSoundClick() {
  }

  public void ZSoundClick2() {
  }

  public void ZSoundClick3() {
    _audioSrc.clip = Anim_2;
    _audioSrc.volume = 0.7f;
    _audioSrc.Play();
  }

  public void ZSoundClick4() {
    _audioSrc.clip = Anim_1;
    _audioSrc.volume = 0.7f;
    _audioSrc.Play();
  }
}
