/*
 * Checks the game's rules for coins, levels, the prize wheel and the rate prompt. Values are set
 * through Managers, or written to PlayerPrefs before a Restart so the game loads them as saved
 * state. The asserts then read the balance, level, need values and XP text such as 0/40. A later
 * launch shows an interstitial, which is closed before the head taps so they count.
 */
using UnityEngine;
using Xunit;

public class CoinTests
{
    [Fact]
    public void TheBalanceIsSavedOnEveryChange()
    {
        using (World w = new World())
        {
            // 50 + 30 - 5 = 75, written at once to PlayerPrefs and the coin text and loaded again
            // after a restart.
            Managers.Coin.AddCoins(30);
            Managers.Coin.RemoveCoins(5);
            Assert.Equal(75, PlayerPrefs.GetInt("coins"));
            Assert.Equal("75", Managers.Coin.coinDisplay.text);
            w.Restart();
            Assert.Equal(75, Managers.Coin.value);
        }
    }

    [Fact]
    public void MoneyAddedAtStartupIsKeptAfterARestart()
    {
        // The first argument is skipTutorial. The setup sets Moneyyy.Money to 20 before the game
        // starts, and it is added to the 50 starting coins.
        using (World w = new World(true, () => Moneyyy.Money = 20))
        {
            Assert.Equal(70, Managers.Coin.value);
            w.Wait(1);
            // Money is reset to 0 once it has been added, so the restart does not add it again and
            // the balance stays at 70.
            Assert.Equal(0, Moneyyy.Money);
            w.Restart();
            Assert.Equal(70, Managers.Coin.value);
        }
    }
}

public class LevelTests
{
    [Fact]
    public void AfterLevelTwoTheNextLevelNeedsItsOwnXp()
    {
        using (World w = new World())
        {
            // Twenty XP reach level 2, whose bar then needs 40 XP and starts at 0.
            for (int i = 0; i < 20; i++) w.Run("tap HeadTouch");
            w.Wait(3);
            Assert.Equal(2, Managers.Level.level);
            Assert.Equal("0/40", Managers.Level.percentageText.text);
        }
    }

    [Fact]
    public void ALevelUnlocksTheIconsOfItsItems()
    {
        using (World w = new World())
        {
            PlayerPrefs.SetInt("level", 2);
            // 39.5 XP at level 2 plus one tap's point makes 40.5, past the 40 needed for level 3.
            PlayerPrefs.SetFloat("xp", 39.5f);
            w.Restart();
            w.Do("press GameManagers CloseInterStitial", "tap HeadTouch", "wait 3");
            Assert.Equal(3, Managers.Level.level);
            Assert.True(Managers.Level.SlikeBed.activeSelf);
            Assert.False(Managers.Level.LampaBed.activeSelf);
        }
    }

    [Fact]
    public void TheLastLevelPaysItsCoinsAndThenXpIsIgnored()
    {
        using (World w = new World())
        {
            PlayerPrefs.SetInt("level", 5);
            // Level 5 needs 100 XP, so one tap from 99.5 reaches level 6, which pays 250 coins and
            // takes the balance from 50 to 300.
            PlayerPrefs.SetFloat("xp", 99.5f);
            w.Restart();
            Assert.Equal("99.5/100", Managers.Level.percentageText.text);
            w.Do("press GameManagers CloseInterStitial", "tap HeadTouch", "wait 3");
            Assert.Equal(6, Managers.Level.level);
            Assert.Equal(300, Managers.Coin.value);
            // At the last level further taps add neither level nor coins, and the level survives a
            // restart.
            w.Do("press GameManagers ExitLevelUpSplash", "tap HeadTouch", "wait 3");
            Assert.Equal(6, Managers.Level.level);
            Assert.Equal(300, Managers.Coin.value);
            w.Restart();
            Assert.Equal(6, Managers.Level.level);
        }
    }
}

public class WheelTests
{
    // The segment under the arrow when the wheel stops decides the prize.
    [Fact]
    public void EachCoinSegmentPaysItsAmount()
    {
        using (World w = new World())
        {
            w.Run("press WheelPanel SetActive true");
            // Each touch puts the named segment under the arrow. CloseRulet and the 1.5 s wait let
            // the wheel be used again for the next prize.
            foreach (int prize in new[] { 5, 500, 300, 100, 1000, 50, 30, 15 })
            {
                int coins = Managers.Coin.value;
                w.Do("touch Rulet " + prize, "press Rulet Dugme", "press Rulet CloseRulet", "wait 1.5");
                Assert.Equal(coins + prize, Managers.Coin.value);
            }
        }
    }

    [Fact]
    public void NeedSegmentsFillTheirNeeds()
    {
        using (World w = new World())
        {
            PlayerManager p = Managers.Player;
            w.Run("press WheelPanel SetActive true");
            // Each need segment sets its need to 100, and none of them pays coins, so the balance
            // stays at 50.
            w.Do("touch Rulet NapitakSrecan", "press Rulet Dugme");
            Assert.Equal(100, p.play.value);
            w.Do("touch Rulet Spavanje", "press Rulet Dugme");
            Assert.Equal(100, p.sleep.value);
            w.Do("touch Rulet Jedenje", "press Rulet Dugme");
            Assert.Equal(100, p.eat.value);
            w.Do("touch Rulet Max", "press Rulet Dugme");
            Assert.Equal(100, p.wc.value);
            Assert.Equal(50, Managers.Coin.value);
        }
    }
}

public class RateTests
{
    [Fact]
    public void RateLaterAsksAgainFiveStartsLater()
    {
        using (World w = new World())
        {
            w.Restart();
            w.Restart();
            Assert.True(Managers.Room.rateMenu.activeSelf);
            w.Run("press GameManagers RateLater");
            // After RateLater, starts 4 to 7 skip the prompt and start 8 shows it again.
            for (int start = 4; start <= 7; start++)
            {
                w.Restart();
                Assert.False(Managers.Room.rateMenu.activeSelf, "start " + start);
            }
            w.Restart();
            Assert.True(Managers.Room.rateMenu.activeSelf);
        }
    }

    [Fact]
    public void DontRateNeverAsksAgain()
    {
        using (World w = new World())
        {
            w.Restart();
            w.Restart();
            // DontRate is saved, so none of the next four starts shows the menu.
            w.Run("press GameManagers DontRate");
            for (int i = 0; i < 4; i++)
            {
                w.Restart();
                Assert.False(Managers.Room.rateMenu.activeSelf);
            }
        }
    }
}
