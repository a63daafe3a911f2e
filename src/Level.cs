/*
 * Holds one level-table entry: its Id, the Xp threshold, the Coins reward and the items it
 * unlocks, which AddItem builds from an id and a title.
 */
using System.Collections.Generic;
using UnityEngine;

public class Level
{
    public int Id { get; set; }
    public int Xp { get; set; }
    public int Coins { get; set; }
    public List<Item> Items { get; set; }

    public Level(int id, int xp, int coins)
    {
        Id = id;
        Xp = xp;
        Coins = coins;
        Items = new List<Item>();
    }

    public void AddItem(string id, string title)
    {
        Items.Add(new Item(id, title));
    }
}
