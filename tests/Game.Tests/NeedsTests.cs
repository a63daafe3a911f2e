/*
 * Checks how the pet's needs change over time and with care: each falls one point per ten seconds,
 * stays between 0 and 100, is saved to PlayerPrefs and is shown on the room panels. Also covers
 * the WC stroke level, sleep while the lamp is off, the toilet visit that a low wc triggers, and
 * the shower bath, which pays coins. All needs start at 50, so the timings below are counted from
 * there.
 */
using UnityEngine;
using Xunit;

public class NeedsTests
{
    [Fact]
    public void NeedsFallOnePointEveryTenSecondsAndAreSaved()
    {
        using (World w = new World())
        {
            // 220 s is 22 steps of ten seconds, so every need ends at 50 - 22 = 28.
            w.Wait(220);
            PlayerManager p = Managers.Player;
            Assert.Equal(28, p.wc.value);
            Assert.Equal(28, p.play.value);
            Assert.Equal(28, p.eat.value);
            Assert.Equal(28, p.sleep.value);
            Assert.Equal(28, PlayerPrefs.GetFloat("wc"));
        }
    }

    [Fact]
    public void ThePanelsShowTheNeedsValuesAfterARestartToo()
    {
        using (World w = new World())
        {
            string Number(GameObject panel) { return panel.transform.GetChild(0).GetComponent<UnityEngine.UI.Text>().text; }
            // Sixty seconds takes each panel from 50 to 44. One head tap then brings play to 45,
            // and the saved value still shows after a restart.
            w.Wait(60);
            RoomManager r = Managers.Room;
            foreach (GameObject panel in new[] { r.playPercentage, r.eatPercentage, r.wcPercentage, r.sleepPercentage })
                Assert.Equal("44", Number(panel));
            w.Run("tap HeadTouch");
            Assert.Equal("45", Number(r.playPercentage));
            w.Restart();
            Assert.Equal("45", Number(Managers.Room.playPercentage));
        }
    }

    [Fact]
    public void TheWcStrokeLevelFallsAndIsKeptAfterARestart()
    {
        using (World w = new World())
        {
            w.Run("press GameManagers goToWC");
            // After 35 s in the WC the stroke level reads 97.
            w.Wait(35);
            int level = Stroksi1.StrokaLevel;
            Assert.Equal(97, level);
            // The next start opens in the WC again and goes on falling from the saved level.
            w.Restart();
            Assert.Equal(level - 1, Stroksi1.StrokaLevel);
        }
    }

    [Fact]
    public void ANeedStopsFallingAtZero()
    {
        using (World w = new World())
        {
            Managers.Player.play.value = 1;
            // Forty seconds would take play from 1 to -3, but it stops at 0.
            w.Wait(40);
            Assert.Equal(0, Managers.Player.play.value);
        }
    }

    [Fact]
    public void ANeedRisesNoHigherThanAHundredAndGivesOnlyTheXpItRose()
    {
        using (World w = new World())
        {
            Managers.Player.play.value = 99.5f;
            // From 99.5 the first tap rises only 0.5 to the cap of 100 and the second rises
            // nothing, so the XP text reads 0.5 of 20.
            w.Do("tap HeadTouch", "tap HeadTouch");
            Assert.Equal(100, Managers.Player.play.value);
            Assert.Equal("0.5/20", Managers.Level.percentageText.text);
        }
    }

    [Fact]
    public void SleepDoesNotFallWhileAsleep()
    {
        using (World w = new World())
        {
            // The lamp puts the pet to sleep, so over 14 s sleep does not drop below 10.
            w.Do("press GameManagers goToBedRoom", "tap lamp");
            Managers.Player.sleep.value = 10;
            w.Wait(14);
            Assert.True(Managers.Player.sleep.value >= 10);
        }
    }

    [Fact]
    public void ALowWcSendsThePetToTheToiletUntilItIsFull()
    {
        using (World w = new World())
        {
            // Brings wc down to 28, below the threshold of 30, so entering the WC starts the
            // toilet visit.
            w.Wait(220);
            w.TakeLog();
            w.Run("press GameManagers goToWC");
            WcNeed wc = Managers.Player.wc;
            Assert.True(wc.numberTwo);
            // Entering the WC jumps wc from 28 to 88. Three seconds later it is full at 100 and
            // the visit ends, so a new press plays the leaving animation.
            Assert.Equal(88, wc.value);
            Assert.Contains("Sound: MaleUrinating", w.TakeLog());
            w.Wait(3);
            Assert.Equal(100, wc.value);
            Assert.False(wc.numberTwo);
            w.Run("press GameManagers goToWC");
            Assert.Equal("WcIzlazi", Managers.Player.anim.state);
        }
    }

    [Fact]
    public void OnTheToiletTheWcDoesNotFallAndThePetCannotLeave()
    {
        using (World w = new World())
        {
            // The raised incSpeed makes wc climb from 20 to 80 in 30 s on the toilet instead of
            // falling. Leaving for the kitchen is refused meanwhile.
            Managers.Player.wc.incSpeed = 100;
            Managers.Player.wc.value = 20;
            w.Run("press GameManagers goToWC");
            w.Wait(30);
            Assert.Equal(80, Managers.Player.wc.value);
            w.Run("press GameManagers goToKitchen");
            Assert.True(Managers.Room.WC.activeInHierarchy);
            Assert.False(Managers.Room.Kitchen.activeInHierarchy);
        }
    }

    [Fact]
    public void AWcAboveThirtyDoesNotUseTheToilet()
    {
        using (World w = new World())
        {
            // 31 is just above the threshold, so no visit starts and the value is unchanged.
            Managers.Player.wc.value = 31;
            w.Run("press GameManagers goToWC");
            Assert.False(Managers.Player.wc.numberTwo);
            Assert.Equal(31, Managers.Player.wc.value);
        }
    }

    [Fact]
    public void TheLevelUpWaitsUntilThePetLeavesTheToilet()
    {
        using (World w = new World())
        {
            // With xp and play both at 0, each tap gives its full point, so 19 taps leave the pet
            // 1 XP short of level 2.
            PlayerPrefs.SetFloat("xp", 0);
            Managers.Player.wc.value = 10;
            Managers.Player.play.value = 0;
            for (int i = 0; i < 19; i++) w.Run("tap HeadTouch");
            w.Run("press GameManagers goToWC");
            // The level stays at 1 while the pet is on the toilet. After it returns to the living
            // room, the twentieth tap reaches level 2.
            w.Wait(4);
            Assert.Equal(1, Managers.Level.level);
            w.Do("press GameManagers goToLivingRoom", "tap HeadTouch", "wait 3");
            Assert.Equal(2, Managers.Level.level);
        }
    }
}

public class BathTests
{
    [Fact]
    public void SoapingAndRinsingInTheShowerPayCoins()
    {
        using (World w = new World())
        {
            // Goes to the shower, drags the soap, then touches bubbles 1 to 5 with it, leaving
            // more than three bubbles.
            w.Do("press GameManagers goToWC", "press GameManagers gotoWcShower", "drag Soap 0 0");
            for (int i = 1; i <= 5; i++) w.Run("touch Soap Bubble" + i);
            Assert.True(Soap.KOlkoBalonceta > 3);
            // Dragging the shower head raises wc past 50, and three coins are paid 0.1 s later.
            w.Run("drag joint2 0 7");
            Assert.True(Managers.Player.wc.value > 50);
            int coins = Managers.Coin.value;
            w.Run("wait 0.1");
            Assert.Equal(coins + 3, Managers.Coin.value);
            // The shower's drops reach every bubble and wash it away.
            GameObject drop = w.Find("joint2").GetComponent<ShowerController>().Unistivac;
            // Spawns one copy of the shower's drop per bubble and touches it to that bubble. Each
            // bubble is washed away and three more coins are paid, six in all, with no bubbles
            // left.
            for (int i = 1; i <= 5; i++) Engine.Touch(Object.Instantiate(drop), w.Find("Bubble" + i));
            w.Wait(2);
            Assert.Equal(coins + 6, Managers.Coin.value);
            Assert.Equal(0, Soap.KOlkoBalonceta);
            // Once the bath is over, using the shower again pays nothing more.
            w.Do("tap joint2", "wait 2", "tap joint2", "wait 2");
            Assert.Equal(coins + 6, Managers.Coin.value);
        }
    }
}
