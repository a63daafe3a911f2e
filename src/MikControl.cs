/*
 * Drives a listen-and-repeat loop. Every frame, Update first applies the stop conditions, then
 * checks whether the character may start listening, then measures the output level. When the scene
 * and animator state allow it, save records six seconds from the microphone and plays them back
 * while the character animates. It then restores an idle animation for the current room and starts
 * a four-second cooldown through the static udarac flag. Static flags shared with AudioVisualizer
 * and other scripts, such as isSpeaking and settingsOpen, gate and cancel the cycle, and a
 * once-a-second timer counts seconds with nonzero output.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[RequireComponent(typeof(AudioSource))]

public class MikControl : MonoBehaviour
{

    private Microphone MicIn;

    public static float SoundSave;
    public bool IsSound;
    public int Time;
    public static bool isSpeaking;


    float Volume;
    public static bool MicControlIcon;

    public int VremeJACE;
    public Toggle Mikrofon;




    public static int snima;
    public static bool udarac;
    public static bool settingsOpen;
    public AudioSource aud;

    // Use this for initialization
    void Start()
    {

        SoundSave = PlayerPrefs.GetFloat("Sound1", SoundSave);

        MicControlIcon = true;
        udarac = false;
        VremeJACE = 0;
        // AddTime runs immediately and then once per second for the life of the component.
        InvokeRepeating("AddTime", 0, 1);



    }



    void Update()
    {
        Stop();
        Recodring();
        TimeMuzika();



        if (Managers.Room.Presvlacenje1.activeInHierarchy)
        {
            udarac = true;




        }
    }

    public void Stop()

    {

        // While udarac is true this branch repeats every frame, so it cancels an active cycle and
        // keeps the microphone off for the whole cooldown. StopCoroutine by name works here
        // because Recodring starts save by name.
        if (udarac)
        {
            
            Microphone.End("Built-in Microphone");
            aud.Stop();
            AudioVisualizer.Timer = 0;
            StopCoroutine("save");
            isSpeaking = false;

            AudioVisualizer.Record_can = false;
            AudioVisualizer.JacinaOk = false;



        }

        if (settingsOpen)
        {
            StopCoroutine("save");
            Microphone.End("Built-in Microphone");
            aud.Stop();
            Managers.Player.anim.Play("Idle");

        }

    }
    public void stopzasobe()
    {
       
        Microphone.End("Built-in Microphone");
        aud.Stop();
        AudioVisualizer.Timer = 0;
        StopCoroutine("save");
        isSpeaking = false;

        AudioVisualizer.Record_can = false;
        AudioVisualizer.JacinaOk = false;



    }

    /// <summary>
    /// One full cycle takes about 15.8 seconds (6 + 0.1 + 5.7 + 4) before Cekaj21 begins the
    /// cooldown.
    /// </summary>
    IEnumerator save()
    {

        Managers.Player.anim.Play("SLUSA");
        aud.clip = Microphone.Start("Built-in Microphone", true, 6, 44100);
        yield return new WaitForSeconds(6f);
        Microphone.End("Built-in Microphone");

        snima = 0;




        yield return new WaitForSeconds(0.1f);
        if (Managers.Player.isAwake == true)
        {


            Managers.Player.anim.Play("Prica");
            aud.Play();
        }

        Time = 0;


        yield return new WaitForSeconds(5.7f);

        if (Managers.Room.BedRoom.activeInHierarchy)
        {
            if (Managers.Player.isAwake)
            {
                if (!Managers.Room.ShopPanel.activeInHierarchy)
                {
                    Managers.Player.anim.Play("SpavacaIdleBudan");
                }


                Debug.Log("OVDE SE BUDI");
            }
            else
            {
                Managers.Player.anim.Play("SpavaSoba");
            }
        }
        else
        {

            Managers.Player.anim.Play("PricaZavrsno");
        }
        yield return new WaitForSeconds(4f);


        isSpeaking = false;
        VremeJACE = 0;

        AudioVisualizer.Timer = 0;

        AudioVisualizer.Record_can = false;
        AudioVisualizer.JacinaOk = false;

        if (Managers.Room.BedRoom.activeInHierarchy)
        {

            Managers.Player.anim.Play("SpavacaIdleBudan");
        }
        else
        {
            Managers.Player.anim.Play("PricaZavrsno");
        }


        StartCoroutine("Cekaj21");

    }

    //Jacinaaa
    public void Recodring()
    {
        if (MicControlIcon && !udarac)
        {


            // && binds tighter than ||, so this is three alternatives. The first is the awake,
            // recording, no-overlay case in state Normalan3 0. The second is a Normalan3 0 case
            // that excludes only WC, wardrobe and Halloween and checks neither isAwake nor
            // IsRecording. The third is the awake bedroom case in state SpavacaIdleBudan 0.
            if (Managers.Player.isAwake == true && AudioVisualizer.IsRecording == true && !Managers.Room.Presvlacenje1.activeInHierarchy && !Managers.Arrangement.isActiveArrangment
                && !Managers.Room.WC.activeInHierarchy && !Managers.Wardrobe.isActiveWarderobe && Managers.Player.anim.GetCurrentAnimatorStateInfo(0).IsName("Normalan3 0")

                || !Managers.Room.WC.activeInHierarchy && !Managers.Wardrobe.isActiveWarderobe && Managers.Player.anim.GetCurrentAnimatorStateInfo(0).IsName("Normalan3 0") && !Managers.Room.Halloween.activeInHierarchy

                || Managers.Player.anim.GetCurrentAnimatorStateInfo(0).IsName("SpavacaIdleBudan 0") && Managers.Room.BedRoom.activeInHierarchy && Managers.Player.isAwake
                )
            {
                isSpeaking = true;

                // Clearing IsRecording keeps the first alternative from matching again on the next
                // frame.
                AudioVisualizer.IsRecording = false;

                StartCoroutine("save");

            }

        }

    }


    public void TimeMuzika()
    {
        AudioSource aud = GetComponent<AudioSource>();

        // 735 is odd, so after sorting, index 367 is the exact middle. Volume therefore stays 0
        // unless at least 368 of the 735 sample magnitudes are nonzero; short peaks alone leave it
        // at 0.
        float[] data = new float[735];
        aud.GetOutputData(data, 0);


        ArrayList samples = new ArrayList();
        foreach (float f in data)
        {
            samples.Add(Mathf.Abs(f));
        }

        samples.Sort();
        float median = (float)samples[367];



        Volume = median;


    }

    void AddTime()
    {
        // VremeJACE counts the once-a-second checks at which the median output was nonzero; Start
        // and the end of save reset it to 0.
        if (Volume > 0)
        {
            VremeJACE = VremeJACE + 1;

        }

    }

    void SnimaTime()
    {
        // Advances only once snima is positive; save resets it to 0.
        if (snima > 0)
        {
            snima = snima + 1;

        }

    }
    IEnumerator Cekaj21()

    {

        // The cooldown works through Stop and Recodring: Stop runs its cancel branch each frame
        // and Recodring refuses to start while udarac is true.
        udarac = true;
        yield return new WaitForSeconds(4);


        udarac = false;
    }







    //MikIconcontrol
    public void ToogleSound()
    {
        Managers.Room.GlobalAudioSource.clip = Managers.Room.Boing;
        Managers.Room.GlobalAudioSource.Play();
        // A checked microphone toggle clears MicControlIcon, which stops Recodring from starting
        // new cycles but does not cancel one already running.
        if (!Mikrofon.isOn)
        {




            MicControlIcon = true;



        }
        else
        {
            MicControlIcon = false;


        }
    }

}
