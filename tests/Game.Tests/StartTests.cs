using Xunit;

public class StartTests
{
    [Fact]
    public void StartsIntoTheTutorialAndSkipEndsIt()
    {
        using (World w = new World(skipTutorial: false))
        {
            Assert.Contains("All managers started up", w.TakeLog());
            Assert.Equal(50, Managers.Coin.value);
            Assert.True(Managers.Room.Presvlacenje1.activeSelf);
            Assert.True(Managers.Room.SkipButton.activeSelf);
            w.Run("press GameManagers Skip");
            Assert.True(Managers.Room.livingRoom.activeInHierarchy);
            Assert.True(UnityEngine.PlayerPrefs.HasKey("firstLaunch"));
            Assert.Equal(50, Managers.Player.play.value);
        }
    }
}
