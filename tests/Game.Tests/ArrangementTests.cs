/*
 * Tests that drive a World through command strings such as "press Object Method", "tap Name", "key
 * Escape", "wait 1" and "ads on", then check coins, PlayerPrefs keys and scene objects. Restart
 * checks that a choice survives when the game is built again from what was saved. A fresh World
 * starts with 50 coins, which the video tests assert unchanged, so every price here is worked out
 * from that start.
 */
using UnityEngine;
using Xunit;

public class ArrangementTests
{
    /// <summary>
    /// Shortcut to the arrangement manager whose fields and panels the assertions read.
    /// </summary>
    static ArrangementManager A { get { return Managers.Arrangement; } }

    // Arrangement mode on the living room's carpet, paged `next` items on from the plain one.
    static void Carpet(World w, int next)
    {
        w.Do("press GameManagers EnterArangment", "wait 1", "tap LivingRoomCarpet");
        // Each CallNextItem pages one item on: next 1 shows livingroom-carpet-2, next 2 shows
        // livingroom-carpet-3, as the keys asserted below show.
        for (int i = 0; i < next; i++) w.Run("press GameManagers CallNextItem");
    }

    [Fact]
    public void ABoughtItemIsSelectedAndKeptAfterARestart()
    {
        using (World w = new World())
        {
            Carpet(w, 1);
            w.Run("press GameManagers BuyItem");
            // 50 starting coins minus 30 left means carpet-2 costs 20.
            Assert.Equal(30, Managers.Coin.value);
            Assert.Equal(1, PlayerPrefs.GetInt("livingroom-carpet-2"));
            // Leaving arrangement mode with Escape and a frame is what stores the choice under the
            // LivingRoomCarpet key.
            w.Do("key Escape", "wait 1");
            Assert.False(A.isActiveArrangment);
            Assert.Equal("livingroom-carpet-2", PlayerPrefs.GetString("LivingRoomCarpet"));
            // After the rebuild the carpet holds one clone of the stored prefab, named with the
            // "(Clone)" suffix.
            w.Restart();
            Transform carpet = w.Find("LivingRoomCarpet").transform;
            Assert.Equal(1, carpet.childCount);
            Assert.Equal("livingroom-carpet-2(Clone)", carpet.GetChild(0).name);
        }
    }

    [Fact]
    public void BuyNowSellsALockedItemEarlyAtItsHigherPrice()
    {
        using (World w = new World())
        {
            Carpet(w, 2);
            w.Run("press GameManagers OpenBuyNow");
            Assert.Equal("150", A.PareText.text);
            // Drains earlier output so the next TakeLog holds only what the failed buy logs.
            w.TakeLog();
            w.Run("press GameManagers BuyItem");
            // With 50 coins the 150 price cannot be paid: a sound plays, the shop panel opens and
            // the item stays locked.
            Assert.Contains("Sound: NemaPare", w.TakeLog());
            Assert.True(Managers.Room.ShopPanel.activeInHierarchy);
            Assert.Equal(0, PlayerPrefs.GetInt("livingroom-carpet-3"));
            w.Run("press GameManagers CloseBUYfree");
            // 50 plus 110 is 160; paying 150 leaves the 10 asserted next.
            Managers.Coin.AddCoins(110);
            w.Run("press GameManagers BuyItem");
            Assert.Equal(10, Managers.Coin.value);
            Assert.Equal(1, PlayerPrefs.GetInt("livingroom-carpet-3"));
        }
    }

    [Fact]
    public void WithoutAVideoTheItemIsBoughtForCoins()
    {
        using (World w = new World())
        {
            Carpet(w, 1);
            w.TakeLog();
            // No "ads on" here, so no video is loaded and watchtounlock opens the coin panel
            // instead.
            w.Run("press GameManagers watchtounlock");
            Assert.Contains("Otvorio panel za coinse", w.TakeLog());
            Assert.True(A.BuyforCoins.activeInHierarchy);
            w.Run("press GameManagers BuyItemCoins");
            Assert.Equal(30, Managers.Coin.value);
            Assert.Equal(1, PlayerPrefs.GetInt("livingroom-carpet-2"));
            Assert.False(A.BuyforCoins.activeInHierarchy);
        }
    }

    [Fact]
    public void AWatchedVideoUnlocksTheItemForFree()
    {
        // A special outfit is worn: the video still rewards the room item on show.
        using (World w = new World(true, () => { PlayerPrefs.SetInt("SpecialBroj", 1); PlayerPrefs.SetInt("SelectedSpecial", 1); }))
        {
            Carpet(w, 1);
            // "ads on" loads one reward video; its place Kupljeno2 rewards the room item, and no
            // coins are taken, so 50 remain.
            w.Do("ads on", "press GameManagers watchtounlock");
            Assert.Contains("Ads: reward video watched (Kupljeno2)", w.TakeLog());
            Assert.Equal(1, PlayerPrefs.GetInt("livingroom-carpet-2"));
            Assert.Equal(50, Managers.Coin.value);
            Assert.True(A.selectButton.activeSelf);
        }
    }

    [Fact]
    public void AnOwnedItemCanBeSelectedAgain()
    {
        using (World w = new World())
        {
            Carpet(w, 1);
            // Two more pages after the bought carpet-2 reach the plain livingroom-carpet-1, which
            // is owned, so it can be selected.
            w.Do("press GameManagers BuyItem", "press GameManagers CallNextItem", "press GameManagers CallNextItem");
            Assert.True(A.selectButton.activeSelf);
            w.Do("press GameManagers SelectItem", "key Escape", "wait 1");
            Assert.Equal("livingroom-carpet-1", PlayerPrefs.GetString("LivingRoomCarpet"));
        }
    }

    // Rule: a locked item bought early costs its price plus a quarter of it per missing level.
    [Fact]
    public void PagingOnFromBuyNowDoesNotSellTheNextLockedItemAtItsBasePrice()
    {
        using (World w = new World())
        {
            // 50 plus 350 gives 400, enough for either wall price.
            Managers.Coin.AddCoins(350);
            w.Do("press GameManagers EnterArangment", "wait 1", "tap LivingRoomWall", "press GameManagers CallNextItem",
                "press GameManagers OpenBuyNow", "press GameManagers CallNextItem", "press GameManagers BuyItem");
            // The buy-now offer was for wall-2: locked wall-3 is not sold at its base price.
            Assert.Equal(0, PlayerPrefs.GetInt("livingroom-wall-3"));
            // Coins are still 400, so nothing was charged for the paged-to item.
            Assert.Equal(400, Managers.Coin.value);
        }
    }
}

/// <summary>
/// Outfit tests: each ChangeSpecialIcon press steps one outfit on, the first to Pirate and the
/// second to Knight.
/// </summary>
public class SpecialClothesTests
{
    [Fact]
    public void ABoughtOutfitIsWornAgainAfterARestart()
    {
        using (World w = new World())
        {
            // 50 plus 50 is 100 and 0 remains after the buy, so Pirate costs 100.
            Managers.Coin.AddCoins(50);
            w.Do("press GameManagers goToPresvlacenje", "press SpecialClothes ChangeSpecialIcon");
            Assert.Equal("Pirate", Managers.Arrangement.itemTitle.text);
            w.Do("press GameManagers watchtounlock", "press GameManagers BuyItemCoins");
            Assert.Equal(0, Managers.Coin.value);
            Assert.Equal(1, PlayerPrefs.GetInt("SpecialBroj"));
            Assert.Equal(1, PlayerPrefs.GetInt("SelectedSpecial"));
            w.Restart();
            // After the rebuild the head holds one PirateHat clone, so the worn outfit was
            // restored from the saved keys.
            Transform head = SpecialClothes.instance.Glava.transform;
            Assert.Equal(1, head.childCount);
            Assert.Equal("PirateHat(Clone)", head.GetChild(0).name);
        }
    }

    [Fact]
    public void AWatchedVideoUnlocksTheOutfit()
    {
        using (World w = new World())
        {
            w.Do("press GameManagers goToPresvlacenje", "press SpecialClothes ChangeSpecialIcon", "ads on", "press GameManagers watchtounlock");
            Assert.Contains("Ads: reward video watched (Kupljeno3)", w.TakeLog());
            // The outfit reward is stored under the key "1", and coins stay at 50.
            Assert.Equal(1, PlayerPrefs.GetInt("1"));
            Assert.Equal(50, Managers.Coin.value);
        }
    }

    [Fact]
    public void AfterAnOutfitPreviewAVideoUnlocksTheHatOnShow()
    {
        using (World w = new World())
        {
            // Wardrobe mode and the Hats tap move the view to hats, so the video's place is
            // Kupljeno2, the hat on show, not the outfit.
            w.Do("press GameManagers goToPresvlacenje", "press SpecialClothes ChangeSpecialIcon", "press GameManagers WardrobeMode true",
                "tap Hats", "press GameManagers CallNextItem", "ads on", "press GameManagers watchtounlock");
            Assert.Contains("Ads: reward video watched (Kupljeno2)", w.TakeLog());
            Assert.Equal(1, PlayerPrefs.GetInt("wardrobe-hat-2"));
            Assert.Equal(0, PlayerPrefs.GetInt("1"));
        }
    }

    [Fact]
    public void TheLastOutfitStaysOwnedAfterARestart()
    {
        using (World w = new World())
        {
            // 50 plus 100 is 150 and 0 remains after the buy, so Knight costs 150.
            Managers.Coin.AddCoins(100);
            w.Do("press GameManagers goToPresvlacenje", "press SpecialClothes ChangeSpecialIcon", "press SpecialClothes ChangeSpecialIcon");
            Assert.Equal("Knight", Managers.Arrangement.itemTitle.text);
            w.Do("press GameManagers watchtounlock", "press GameManagers BuyItemCoins");
            Assert.Equal(0, Managers.Coin.value);
            w.Restart();
            // After the restart the Knight shows select and not watch-to-unlock, which proves its
            // ownership was saved.
            w.Do("press GameManagers goToPresvlacenje", "press SpecialClothes ChangeSpecialIcon", "press SpecialClothes ChangeSpecialIcon");
            Assert.True(Managers.Arrangement.selectButton.activeSelf);
            Assert.False(Managers.Arrangement.watchToUnlock.activeSelf);
        }
    }
}
