/*
 * Keeps the master volume of an AudioMixer in step with a sound toggle. The choice is saved under
 * the PlayerPrefs key Sound1 as 1 for sound on and 2 for muted, and Start restores the toggle from
 * it. Awake publishes the component as the static Instance, so the static mute and unmute calls
 * can start coroutines on it. Other handlers mute or restore the mixer after short delays, and one
 * records a few seconds of microphone audio and plays it back.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Audio;

[RequireComponent(typeof(AudioSource))]

public class MicControlC : MonoBehaviour
{   public static MicControlC Instance;

    private Microphone MicIn;

    public Toggle isSoundOn;
    public AudioMixer mixer;


    public static float SoundSave;
    public static bool IsSound;
    public int Time;
   





    void Awake()
    {
        Instance = this;
    }

    // Use this for initialization
    void Start()
    {
        
        // The current static value is the fallback. On a first run with no saved key, SoundSave
        // stays 0, neither branch below runs, and the toggle keeps its scene state.
        SoundSave = PlayerPrefs.GetFloat("Sound1", SoundSave);


        if (SoundSave == 1)
        {
            isSoundOn.isOn = false;
          

        }
        else if (SoundSave == 2)
        {
            isSoundOn.isOn = true;
          
        }

    }

    IEnumerator Cekaj()
        {
        yield return new WaitForSeconds(1);
        mixer.SetFloat("MasterVolume", -80);
        
    }

    public void paliInterstitial()
    {
        StartCoroutine("Cekaj");
    }


    public void GasiInterstitial()
    {
        StartCoroutine("brm");
    }

    IEnumerator brm()
    {
        yield return new WaitForSeconds(1);
        mixer.SetFloat("MasterVolume", -3.9f);

    }

    public void ToogleSound()
    {
        Managers.Room.GlobalAudioSource.clip = Managers.Room.Boing;
        Managers.Room.GlobalAudioSource.Play();

        // An unchecked toggle means sound on: it stores 1 and sets -3.9 dB. A checked toggle
        // stores 2 and sets -80 dB, the mixer's silent floor.
        if (!isSoundOn.isOn )
        {
            Debug.Log("Jedan");
            IsSound = true;
            SoundSave = 1;
            PlayerPrefs.SetFloat("Sound1", SoundSave);
            mixer.SetFloat("MasterVolume", -3.9f);
          
            

        }
        else
        {
            IsSound = false;
            Debug.Log("Dva");
            SoundSave = 2;
            PlayerPrefs.SetFloat("Sound1", SoundSave);
            mixer.SetFloat("MasterVolume", -80);
         

        }
    }
    /////////////////////////////////////////


    public static void nemaZvuk()
    {
        // Instance is set in Awake, so this needs an awake MicControlC. The coroutine is started
        // by name, so renaming ZvukNema breaks it without a compile error.
        Instance.StartCoroutine("ZvukNema");

    }

    public static void ImaZvuk()
    {
        Instance.StartCoroutine("ZvukIma");

    }




    IEnumerator ZvukNema()
    {
        // Writes back the current SoundSave unchanged, so muting here leaves the saved preference
        // as it was.
        PlayerPrefs.SetFloat("Sound1", SoundSave);
        mixer.SetFloat("MasterVolume", -80);
        yield return new WaitForSeconds(.1f);
        
    }

    IEnumerator ZvukIma()
    {
        PlayerPrefs.SetFloat("Sound1", SoundSave);
        mixer.SetFloat("MasterVolume", -3.9f);
        yield return new WaitForSeconds(.1f);
        
    }

    ///////////////////////////////////////////

    IEnumerator save(float time)
    {

        AudioSource aud = GetComponent<AudioSource>();

        // Records from the device named Built-in Microphone into a looping 10-second, 44100 Hz
        // clip and ends it after 4 seconds. The clip then plays after the extra delay given by
        // time; Recodring passes 0.
        aud.clip = Microphone.Start("Built-in Microphone", true, 10, 44100);

        yield return new WaitForSeconds(4f);

        Microphone.End("Built-in Microphone");


        yield return new WaitForSeconds(time);
        aud.Play();
        if (Managers.Player.isAwake == true)
        {

            Managers.Player.anim.Play("Prica");
        }
        Time = 0;

    }

    public void Recodring()
    {


        if (Managers.Player.isAwake == true)
        {
            Managers.Player.anim.Play("1_idle");
            Managers.Player.anim.Play("25_slusa");
            StartCoroutine(save(0f));
        }
    }
}
