/*
 * Drives the game's side features through the World harness: the prize wheel, shop, settings,
 * reward video, rate prompt, like and share bonuses, the level-up splash, the mini game and the
 * rotating house banners. Each test builds its own World inside a using block and steers it with
 * text commands passed to Run and Do. It advances time with Wait and checks the shared Managers
 * objects, PlayerPrefs and the text log that TakeLog returns and clears. Tests that check log
 * lines call TakeLog first, so only lines from the step under test remain.
 */
using UnityEngine;
using Xunit;

public class ExtrasTests
{
    [Fact]
    public void TheWheelSpinsToAPrizeAndGrantsIt()
    {
        using (World w = new World())
        {
            w.Run("press WheelPanel SetActive true");
            // Seeding Unity's random generator before the spin makes the prize the same on every
            // run.
            Random.InitState(3);
            // The twelve-second wait lets the wheel come to rest, so the claim button and the
            // prize are both shown.
            w.Do("press Rulet Spin", "wait 12");
            Rulet rulet = w.Find("Rulet").GetComponent<Rulet>();
            Assert.True(rulet._Button1.activeSelf);
            // Finds the first of the fields _Prefab1 to _Prefab12 whose object is active. The
            // fields are read by reflection because each name is built from k, and k ends at 13 if
            // none is active.
            int k = 1;
            while (k <= 12 && !((GameObject)typeof(Rulet).GetField("_Prefab" + k).GetValue(rulet)).activeSelf) k++;
            Assert.True(k <= 12, "no prize shown");
            // Indexed by the prize number k, so slot 0 is unused. A 0 marks a prize that fills a
            // need instead of paying coins; for example, k = 2 pays 500 and the balance goes from
            // 50 to 550.
            int[] coins = { 0, 5, 500, 0, 300, 0, 100, 0, 1000, 50, 30, 0, 15 };
            // Setting all three needs to 50 means a need prize shows up as one of them reaching
            // 100.
            Managers.Player.play.value = Managers.Player.sleep.value = Managers.Player.eat.value = 50;
            w.Run("press Rulet Dugme");
            if (coins[k] > 0) Assert.Equal(50 + coins[k], Managers.Coin.value);
            else Assert.Equal(100, System.Math.Max(Managers.Player.play.value, System.Math.Max(Managers.Player.sleep.value, Managers.Player.eat.value)));
        }
    }

    [Fact]
    public void TheShopOpensAndCloses()
    {
        using (World w = new World())
        {
            w.Run("press GameManagers OpenShop");
            Assert.True(Managers.Room.ShopPanel.activeInHierarchy);
            w.Run("press GameManagers CloseBUYfree");
            Assert.False(Managers.Room.ShopPanel.activeInHierarchy);
        }
    }

    [Fact]
    public void SettingsLinksAndTogglesAreSaved()
    {
        using (World w = new World())
        {
            // Opens settings first, then presses the privacy button, whose URL open is only
            // recorded in the log.
            w.Do("press GameManagers OpenSet", "press GameManagers Privacy");
            Assert.True(Managers.Room.SettingsSoba.activeInHierarchy);
            Assert.Contains("Open URL: https://privacy-policy.example/", w.TakeLog());
            // Turning the sound toggle on mutes the master mixer to -80 and stores 2 under Sound1.
            // The push toggle stores the string false under PushNotif.
            w.Do("toggle SoundToggle on", "toggle PushToggle on");
            Assert.Contains("Mixer: MasterVolume = -80", w.TakeLog());
            Assert.Equal(2, PlayerPrefs.GetFloat("Sound1"));
            Assert.Equal("false", PlayerPrefs.GetString("PushNotif"));
            w.Run("press GameManagers QuitSettings");
            Assert.True(Managers.Room.livingRoom.activeInHierarchy);
            // After a restart the saved settings are applied again: the mute is logged anew and
            // both toggles come back on.
            w.Restart();
            Assert.Contains("Mixer: MasterVolume = -80", w.TakeLog());
            Assert.True(MicControlC.Instance.isSoundOn.isOn);
            Assert.True(Managers.Room._PushNotif.isOn);
        }
    }

    [Fact]
    public void TheGiftPlaysARewardVideo()
    {
        // The setup callback runs before the game starts, so the reward video is already available
        // when the chest appears.
        using (World w = new World(setup: () => adsUnity.IMA_rewardVideo = true))
        {
            Assert.True(w.Shown("Chest"));
            w.Run("tap Chest");
            // Clears the lines from tapping the chest, so only the video press is checked.
            w.TakeLog();
            w.Run("press Chest ShowVideo1");
            string log = w.TakeLog();
            Assert.Contains("Ads: reward video watched (MainScena)", log);
            Assert.Contains("Mixer: MasterVolume = -80", log);
            Assert.True(Managers.Room.OdgledaoVideoPanel.activeInHierarchy);
        }
    }

    [Fact]
    public void RateIsAskedOnTheThirdStartAndRatingEndsIt()
    {
        using (World w = new World())
        {
            // The World constructor counts as the first start, so two restarts make the third,
            // where the rate menu appears.
            w.Restart();
            Assert.False(Managers.Room.rateMenu.activeSelf);
            w.Restart();
            Assert.True(Managers.Room.rateMenu.activeSelf);
            w.TakeLog();
            w.Run("press GameManagers Rate");
            Assert.Contains("Android: currentActivity.Rate()", w.TakeLog());
            Assert.False(Managers.Room.rateMenu.activeSelf);
            // The stored rated flag is what keeps the menu from coming back.
            Assert.Equal(1, PlayerPrefs.GetInt("rated"));
        }
    }

    [Fact]
    public void LikeAndSharePayOnlyOnce()
    {
        using (World w = new World())
        {
            // Like pays 200 once, taking the balance from 50 to 250, and the second press pays
            // nothing. Sharing then pays 200 once, from 250 to 450.
            w.Do("press GameManagers Like", "wait 4");
            Assert.Equal(250, Managers.Coin.value);
            w.Do("press GameManagers Like", "wait 4");
            Assert.Equal(250, Managers.Coin.value);
            w.Do("press GameManagers share_Adroid", "wait 4", "press GameManagers share_Adroid", "wait 4");
            Assert.Equal(450, Managers.Coin.value);
        }
    }

    [Fact]
    public void TwentyXpReachLevelTwoWithItsCoinsAndItems()
    {
        using (World w = new World())
        {
            // Each head tap gives one XP, so twenty taps fill the 20 XP that level 1 needs.
            for (int i = 0; i < 20; i++) w.Run("tap HeadTouch");
            w.Wait(3);
            LevelManager l = Managers.Level;
            Assert.True(l.levelUpCanvas.activeInHierarchy);
            Assert.Equal(2, l.level);
            // Level two pays 50 coins, taking the balance from 50 to 100, and lists two unlocked
            // items.
            Assert.Equal(100, Managers.Coin.value);
            Transform items = l.ItemsGroupe.transform;
            Assert.Equal(2, items.childCount);
            Assert.Equal("Blue wall", items.GetChild(0).FindChild("Text").GetComponent<UnityEngine.UI.Text>().text);
            Assert.Equal("Cap", items.GetChild(1).FindChild("Text").GetComponent<UnityEngine.UI.Text>().text);
            w.Run("press GameManagers ExitLevelUpSplash");
            Assert.True(Managers.Room.livingRoom.activeInHierarchy);
            // The item rows are removed a short time after the splash closes, not at once.
            w.Wait(0.1f);
            Assert.Equal(0, items.childCount);
        }
    }

    [Fact]
    public void TheMiniGameJumpsOnTapAndEndsOnTheFloor()
    {
        using (World w = new World())
        {
            // Loads the mini game and waits for it to settle before the first tap.
            w.Do("load 11", "wait 2");
            w.TakeLog();
            w.Run("tap Character");
            Rigidbody2D body = w.Find("Character").GetComponent<Rigidbody2D>();
            Assert.True(body.velocity.y > 0);
            Assert.Contains("Sound: Skok", w.TakeLog());
            w.Run("wait 3");
            // Three seconds without another tap let the character fall to the floor, which ends
            // the game, and taps after that give no jump sound.
            Assert.True(MainManager1.deadDonut);
            Assert.Contains("Game over", w.TakeLog());
            w.Run("tap Character");
            Assert.DoesNotContain("Sound: Skok", w.TakeLog());
        }
    }

    [Fact]
    public void WithoutANetworkTheHouseBannersTakeTurns()
    {
        using (World w = new World())
        {
            // Restarting without a network shows one of the three house banners.
            w.Restart();
            int first = adsUnity.Banneri;
            Assert.True(Managers.Room.Baner1.activeSelf || Managers.Room.Baner2.activeSelf || Managers.Room.Baner3.activeSelf);
            w.Wait(16);
            // After sixteen seconds the banner index moves on by one and wraps around: 1 to 2, 2
            // to 3, 3 to 1.
            Assert.Equal(first % 3 + 1, adsUnity.Banneri);
            MicControlC.nemaZvuk();
            w.Wait(2);
            Assert.Contains("Mixer: MasterVolume = -80", w.TakeLog());
        }
    }
}
