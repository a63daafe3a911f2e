/*
 * Checks taps, drags and sounds on the pet. Body taps raise play and XP, the belly tap and the
 * head-tap chain set animator values, and the lamp toggles sleep. The xylophone, guitar and
 * microphone panels change what taps and sounds do. The microphone test writes a short WAV file to
 * the temp folder, feeds it in with the mic command and deletes it in finally, even when an assert
 * fails.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class TouchTests
{
    [Fact]
    public void HeadFootAndTailTapsEachRaisePlayAndXp()
    {
        using (World w = new World())
        {
            float play = Managers.Player.play.value;
            // Each of the four parts adds one to play and one XP, so the XP text reads 4 of 20.
            foreach (string part in new[] { "HeadTouch", "touchFoot", "foottouchl", "rep" })
            {
                w.Run("tap " + part);
                Assert.Equal(++play, Managers.Player.play.value);
            }
            Assert.Equal("4/20", Managers.Level.percentageText.text);
        }
    }

    [Fact]
    public void ABellyTapPlaysTheStomachHit()
    {
        using (World w = new World())
        {
            w.Run("tap Play");
            Assert.StartsWith("udarac stomak", Managers.Player.anim.state);
        }
    }

    [Fact]
    public void PettingRaisesPlayWhileTheFingerMoves()
    {
        using (World w = new World())
        {
            // Petting raises play while the finger moves, so a single drag takes it from 50 to
            // above 52.
            w.Run("drag Play 1 1");
            Assert.True(Managers.Player.play.value > 52, "play " + Managers.Player.play.value);
        }
    }

    [Fact]
    public void TheLampPutsThePetToSleepAndWakesIt()
    {
        using (World w = new World())
        {
            w.Do("press GameManagers goToBedRoom", "tap lamp");
            Assert.False(Managers.Player.isAwake);
            // After 31 s asleep, sleep has risen from 50 to 52. Tapping the lamp again wakes the
            // pet and saves isAwake as 1.
            w.Wait(31);
            Assert.Equal(52, Managers.Player.sleep.value);
            w.Run("tap lamp");
            Assert.True(Managers.Player.isAwake);
            Assert.Equal(1, PlayerPrefs.GetInt("isAwake"));
        }
    }

    [Fact]
    public void XylophonePlaysItsNotes()
    {
        using (World w = new World())
        {
            // Opening the xylophone panel and then returning to the living room puts the pet in
            // the xylophone idle state.
            w.Do("press XylophonePanel SetActive true", "press GameManagers goToLivingRoom");
            Assert.Equal("ksilofon ajdl", Managers.Player.anim.state);
            w.TakeLog();
            w.Run("press ksilofon C5_func");
            Assert.Contains("Sound: C5", w.TakeLog());
        }
    }

    [Fact]
    public void HandTapDoesNothingWhileTheGuitarIsOpen()
    {
        using (World w = new World())
        {
            // With the guitar panel open, a hand tap changes neither the animation nor play.
            w.Run("press GuitarPanel SetActive true");
            string state = Managers.Player.anim.state;
            w.Run("tap HandTouch");
            Assert.Equal(state, Managers.Player.anim.state);
            Assert.Equal(50, Managers.Player.play.value);
        }
    }

    [Fact]
    public void ThePetListensToTheMicrophoneAndTalksBack()
    {
        // The unique name keeps separate runs from sharing the same file.
        string wav = Path.Combine(Path.GetTempPath(), "mic-" + Guid.NewGuid().ToString("N") + ".wav");
        WriteWav(wav, 44100);
        try
        {
            using (World w = new World())
            {
                w.Run("mic " + wav);
                w.TakeLog();
                // Polls in half-second steps, for at most 30 s, until the pet reaches the Prica
                // state.
                for (int i = 0; i < 60 && Managers.Player.anim.state != "Prica"; i++) w.Wait(0.5f);
                Assert.Equal("Prica", Managers.Player.anim.state);
                string log = w.TakeLog();
                Assert.Contains("Microphone: listening to " + Path.GetFileName(wav), log);
                Assert.Contains("Microphone: stopped", log);
                Assert.Contains("Sound: Microphone", log);
            }
        }
        finally { File.Delete(wav); }
    }

    // One second of a 440 Hz tone, 16-bit mono PCM.
    static void WriteWav(string path, int rate)
    {
        using (BinaryWriter b = new BinaryWriter(File.Create(path)))
        {
            // One sample per tick of the rate, so n samples make one second, and each sample takes
            // 2 bytes.
            int n = rate;
            // The RIFF size is the 36 header bytes after it plus the data, 88236 for 44100
            // samples. Each char array is written as one byte per letter.
            b.Write("RIFF".ToCharArray()); b.Write(36 + n * 2); b.Write("WAVEfmt ".ToCharArray());
            // A 16-byte fmt chunk: format 1 (PCM), one channel, the sample rate and a byte rate of
            // rate * 2.
            b.Write(16); b.Write((short)1); b.Write((short)1); b.Write(rate); b.Write(rate * 2);
            // Block align 2 and 16 bits per sample, then the data chunk size of n * 2 bytes.
            b.Write((short)2); b.Write((short)16); b.Write("data".ToCharArray()); b.Write(n * 2);
            // An amplitude of 8000 stays well inside the 16-bit range of ±32767.
            for (int i = 0; i < n; i++) b.Write((short)(8000 * Math.Sin(i * 2 * Math.PI * 440 / rate)));
        }
    }
}

public class HeadTouchTests
{
    /// <summary>
    /// Reads the animator integer glavaUdarac, which counts quick head taps.
    /// </summary>
    static int Chain() { return Managers.Player.anim.GetInteger("glavaUdarac"); }

    [Fact]
    public void QuickHeadTapsCountUpAndAPauseResetsTheChain()
    {
        using (World w = new World())
        {
            // The first tap sets the count to 0 and each quick tap after it adds one. A one-second
            // pause resets it to -1.
            w.Run("tap HeadTouch");
            Assert.Equal(0, Chain());
            w.Run("tap HeadTouch");
            Assert.Equal(1, Chain());
            w.Run("tap HeadTouch");
            Assert.Equal(2, Chain());
            w.Wait(1);
            Assert.Equal(-1, Chain());
        }
    }

    [Fact]
    public void TheThirdQuickTapInTheKitchenRestartsAtZero()
    {
        using (World w = new World())
        {
            w.Run("press GameManagers goToKitchen");
            // In the kitchen the third quick tap resets the count to 0, but each tap still adds
            // one to play, taking it from 50 to 53.
            for (int i = 0; i < 3; i++) w.Run("tap HeadTouch");
            Assert.Equal(0, Chain());
            Assert.Equal(53, Managers.Player.play.value);
        }
    }
}
