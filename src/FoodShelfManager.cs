using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The supermarket shelves: each shelf item gets its food from the database and shows once the
/// food's level is reached.
/// </summary>
public class FoodShelfManager : MonoBehaviour, IGameManager
{
    public GameObject foodPrefab;
    public List<GameObject> foodInCart = new List<GameObject>();
    // In the database's food order.
    public BuyFood[] shelfItems;
    public GameObject foodShelf;
    public GameObject drinksShelf;

    public ManagerStatus status { get; private set; }

    private Renderer[] _renderers;

    public void Startup()
    {
        List<Food> foods = Managers.Database.GetFoodList();
        _renderers = new Renderer[shelfItems.Length];

        for (int i = 0; i < shelfItems.Length; i++)
        {
            shelfItems[i].food = foods[i];

            // BuyFood keys the inventory by the texture's name.
            Texture2D texture = new Texture2D(1, 1);
            texture.name = foods[i].ID;
            _renderers[i] = shelfItems[i].GetComponent<Renderer>();
            _renderers[i].material.mainTexture = texture;
        }

        status = ManagerStatus.Started;
    }

    void Update()
    {
        for (int i = 0; i < shelfItems.Length; i++)
        {
            _renderers[i].enabled = Managers.Level.level >= shelfItems[i].food.LevelUnlock;
        }
    }

    public void DestroyFoodFromCart()
    {
        foreach (GameObject food in foodInCart)
        {
            Destroy(food);
        }
        foodInCart.Clear();
    }

    // IdiNaNapitke: first the food shelf goes, then the drinks shelf comes.
    public void PrvoDirketno()
    {
        foodShelf.SetActive(false);
    }

    public void Direktno()
    {
        drinksShelf.SetActive(true);
    }
}
