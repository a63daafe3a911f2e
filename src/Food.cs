/// <summary>
/// Food item that adds restore amount and shelf number to base Item's ID, title, unlock level and
/// price.
/// </summary>
public class Food : Item
{
	public Food(string id, string title, int levelUnlock, int price, int restors, int shelf)
	{
		ID = id;
		Title = title;
		LevelUnlock = levelUnlock;
		Price = price;
		Restors = restors;
		Shelf = shelf;

	}
	public int Restors
	{
		set;
		get;
	}

	public int Shelf
	{
		set;
		get;
	}
}
