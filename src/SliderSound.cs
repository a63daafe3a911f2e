/*
 * Each call of SliderSoundFunc sets sliderClip on the Slider source and plays it from the start.
 */
using UnityEngine;

public class SliderSound : MonoBehaviour
{
    public AudioSource Slider;
    public AudioClip sliderClip;

    public void SliderSoundFunc()
    {
        Slider.clip = sliderClip;
        Slider.Play();
    }
}
