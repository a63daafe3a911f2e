using System.Collections.Generic;
using UnityEngine;
using LitJson;

/// <summary>
/// Reads Resources/database.json: the levels, the foods and the room and wardrobe items.
/// </summary>
public class DatabaseManager : MonoBehaviour, IGameManager
{
    public ManagerStatus status { get; private set; }

    private JsonData _data;

    public void Startup()
    {
        TextAsset database = Resources.Load("database") as TextAsset;
        _data = JsonMapper.ToObject(database.text);
        status = ManagerStatus.Started;
    }

    /// <summary>
    /// Entry i is level i + 1: the XP needed to reach it, the coins it pays and the items it
    /// unlocks (ids from "items", with their titles).
    /// </summary>
    public List<Level> GetLevelList()
    {
        List<Level> levels = new List<Level>();
        JsonData levelsData = _data["levels"];

        for (int i = 0; i < levelsData.Count; i++)
        {
            JsonData levelData = levelsData[i];
            Level level = new Level((int)levelData["id"], (int)levelData["xp"], (int)levelData["coins"]);

            for (int j = 0; j < levelData["items"].Count; j++)
            {
                Item item = GetItem((string)levelData["items"][j]);
                level.AddItem(item.ID, item.Title);
            }

            levels.Add(level);
        }

        return levels;
    }

    public List<Food> GetFoodList()
    {
        List<Food> foods = new List<Food>();
        JsonData foodsData = _data["foods"];

        for (int i = 0; i < foodsData.Count; i++)
        {
            JsonData foodData = foodsData[i];
            foods.Add(new Food((string)foodData["id"], (string)foodData["title"], (int)foodData["level"], (int)foodData["price"], (int)foodData["restors"], (int)foodData["shelf"]));
        }

        return foods;
    }

    public Food GetFood(string id)
    {
        foreach (Food food in GetFoodList())
        {
            if (food.ID == id)
            {
                return food;
            }
        }
        return null;
    }

    /// <summary>
    /// A room or wardrobe item by id; null if the database has no such id.
    /// </summary>
    public Item GetItem(string id)
    {
        JsonData itemsData = _data["items"];

        for (int i = 0; i < itemsData.Count; i++)
        {
            JsonData itemData = itemsData[i];
            if ((string)itemData["id"] == id)
            {
                Item item = new Item((string)itemData["id"], (string)itemData["title"]);
                item.LevelUnlock = (int)itemData["level"];
                item.Price = (int)itemData["price"];
                return item;
            }
        }
        return null;
    }
}
