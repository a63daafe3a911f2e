/// <summary>
/// A shop item: furniture, clothes, or (through Food) something to eat.
/// </summary>
public class Item
{
    public string ID { get; set; }
    public string Title { get; set; }
    public int LevelUnlock { get; set; }
    public int Price { get; set; }

    public Item()
    {
    }

    public Item(string id, string title)
    {
        ID = id;
        Title = title;
    }
}
