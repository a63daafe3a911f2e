/*
 * Checks what a start or restart brings up: the tutorial on the first launch, its saved step, the
 * interstitial on later launches, and the room, coins, level and needs saved from the last run.
 * World is built with skipTutorial false where the tutorial itself is under test.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void StartsIntoTheTutorialAndSkipEndsIt()
    {
        using (World w = new World(skipTutorial: false))
        {
            // A first launch starts with 50 coins in Presvlacenje1 with a skip button shown. Skip
            // sets firstLaunch and goes to the living room.
            Assert.Contains("All managers started up", w.TakeLog());
            Assert.Equal(50, Managers.Coin.value);
            Assert.True(Managers.Room.Presvlacenje1.activeSelf);
            Assert.True(Managers.Room.SkipButton.activeSelf);
            w.Run("press GameManagers Skip");
            Assert.True(Managers.Room.livingRoom.activeInHierarchy);
            Assert.True(PlayerPrefs.HasKey("firstLaunch"));
            Assert.Equal(50, Managers.Player.play.value);
        }
    }

    [Fact]
    public void TheTutorialResumesAtItsSavedStep()
    {
        using (World w = new World(skipTutorial: false))
        {
            // After two tutorial steps, a restart resumes at step 2, which opens the WC.
            w.Do("press GameManagers Korak1", "press GameManagers Korak2");
            w.Restart();
            Assert.True(Managers.Room.WC.activeInHierarchy);
            Assert.Equal(2, PlayerPrefs.GetInt("TutKorak"));
        }
    }

    [Fact]
    public void ALaterLaunchShowsTheInterstitialUntilItIsClosed()
    {
        using (World w = new World())
        {
            w.Restart();
            Assert.True(Managers.Room.InterStitial.activeInHierarchy);
            // The interstitial blocks the head tap, so play stays at 50 until it is closed.
            w.Run("tap HeadTouch");
            Assert.Equal(50, Managers.Player.play.value);
            w.Run("press GameManagers CloseInterStitial");
            Assert.False(Managers.Room.InterStitial.activeInHierarchy);
        }
    }

    [Fact]
    public void RestartResumesRoomCoinsLevelAndNeeds()
    {
        using (World w = new World())
        {
            // Twenty taps raise play from 50 to 70 and reach level 2, which brings the balance to
            // 100. All of these come back after the restart, along with the kitchen.
            for (int i = 0; i < 20; i++) w.Run("tap HeadTouch");
            w.Wait(3);
            w.Do("press GameManagers ExitLevelUpSplash", "press GameManagers goToKitchen");
            Assert.Equal(2, Managers.Level.level);
            w.Restart();
            Assert.True(Managers.Room.Kitchen.activeInHierarchy);
            Assert.False(Managers.Room.livingRoom.activeInHierarchy);
            Assert.Equal(100, Managers.Coin.value);
            Assert.Equal(2, Managers.Level.level);
            Assert.Equal(70, Managers.Player.play.value);
            Assert.Equal(50, Managers.Player.eat.value);
        }
    }
}
