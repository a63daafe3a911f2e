/*
 * Covers buying food in the supermarket and feeding it to the pet in the kitchen. ToTheShelves
 * walks through the kitchen into the supermarket and turns KujnaBiraj off before any food is
 * tapped. Purchases are checked through the coin balance, the logged sound and the inventory
 * string in PlayerPrefs. An apple costs 10 coins and feeding it raises eat by 20.
 */
using UnityEngine;
using Xunit;

public class FoodTests
{
    static void ToTheShelves(World w)
    {
        w.Do("press GameManagers goToKitchen", "press GameManagers goToSupermarket", "press KujnaBiraj SetActive false");
    }

    [Fact]
    public void BoughtFoodIsFedToThePetInTheKitchen()
    {
        using (World w = new World())
        {
            ToTheShelves(w);
            w.TakeLog();
            w.Run("tap apple");
            Assert.Equal(40, Managers.Coin.value);
            Assert.Contains("Sound: MoneyIma", w.TakeLog());
            Assert.Equal("apple:1", PlayerPrefs.GetString("inventory"));
            // Escape from the supermarket returns to the kitchen, where the bought apple can be
            // dragged.
            w.Do("key Escape", "wait 1");
            Assert.True(Managers.Room.Kitchen.activeInHierarchy);
            Transform eyes = w.Find("Eyes").GetComponent<Rotateaj>().lookingObj;
            // While the food is dragged, the eyes turn away from their rest rotation.
            w.Run("drag apple 0 1");
            Assert.True(DragFood.vucemHranu);
            Assert.NotEqual(Quaternion.identity, eyes.rotation);
            w.Run("touch apple EatFood");
            // Eat goes from 50 to 70, and the one apple leaves the inventory, which becomes an
            // empty string.
            Assert.Equal(70, Managers.Player.eat.value);
            Assert.Equal("", PlayerPrefs.GetString("inventory"));
            w.Wait(1);
            Assert.Equal(0, w.Find("Hrana1").transform.childCount);
        }
    }

    [Fact]
    public void FoodTooDearIsNotBought()
    {
        using (World w = new World())
        {
            // Leaves 5 coins, fewer than the apple's price of 10, so the tap is refused and the
            // balance stays at 5.
            Managers.Coin.RemoveCoins(45);
            ToTheShelves(w);
            w.TakeLog();
            w.Run("tap apple");
            Assert.Equal(5, Managers.Coin.value);
            Assert.Contains("Sound: MoneyNema", w.TakeLog());
            Assert.Equal("", PlayerPrefs.GetString("inventory"));
        }
    }

    [Fact]
    public void FoodAboveThePlayersLevelCannotBeBought()
    {
        using (World w = new World())
        {
            ToTheShelves(w);
            // The pizza is locked at level 1, so the balance stays at 50 and nothing is stored.
            w.Run("tap pizza");
            Assert.Equal(50, Managers.Coin.value);
            Assert.Equal("", PlayerPrefs.GetString("inventory"));
        }
    }

    [Fact]
    public void TheTutorialAllowsOnlyOnePurchase()
    {
        using (World w = new World(skipTutorial: false))
        {
            ToTheShelves(w);
            // In the tutorial the second tap buys nothing, so there is one charge of 10 and one
            // apple.
            w.Do("tap apple", "tap apple");
            Assert.Equal(40, Managers.Coin.value);
            Assert.Equal("apple:1", PlayerPrefs.GetString("inventory"));
        }
    }
}
