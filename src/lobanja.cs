/*
 * Plays the assigned clip at 0.7 volume on the given source when clicked.
 */
using UnityEngine;

public class lobanja : MonoBehaviour {

    public AudioClip Anim_1;

    public AudioSource _audioSrc;

	public void OnMouseDown () {

        _audioSrc.clip = Anim_1;
        _audioSrc.volume = 0.7f;
        _audioSrc.Play();

	}
}
