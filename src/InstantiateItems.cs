using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// On a furniture or wardrobe container (tagged "item-container"). Each prefab is named by its
/// item id in the database. The container shows one item as its only child: the selected one,
/// or while arranging the one being looked at. The selected id is saved under the container's
/// name.
/// </summary>
public class InstantiateItems : MonoBehaviour
{
    public GameObject[] itemPrefabs;

    // Set when a container is tapped in arrangement mode; ArrangementMode clears it.
    public static bool prviKlik;

    private List<Item> _items;
    private bool[] _bought;
    private int _current;
    private int _selected;

    void Start()
    {
        InstantiateSelectedItem();
    }

    // Loaded on first use, because a container can be used in the frame it is first shown.
    private void LoadItems()
    {
        if (_items != null)
        {
            return;
        }

        _items = new List<Item>();
        _bought = new bool[itemPrefabs.Length];
        string selectedId = PlayerPrefs.GetString(gameObject.name, itemPrefabs[0].name);

        for (int i = 0; i < itemPrefabs.Length; i++)
        {
            Item item = Managers.Database.GetItem(itemPrefabs[i].name);
            _items.Add(item);
            _bought[i] = item.Price == 0 || PlayerPrefs.GetInt(item.ID) == 1;
            if (item.ID == selectedId)
            {
                _selected = i;
            }
        }

        _current = _selected;
    }

    void OnMouseDown()
    {
        if (Managers.Arrangement.isActiveArrangment || Managers.Wardrobe.isActiveWarderobe)
        {
            // An ordinary item is on show now, not a special outfit.
            SpecialClothes.instance.ChangeSpecialIconFalse();
            Managers.Arrangement._lastInstanciateItemsUsed = this;
            prviKlik = true;
            ShowCurrentItem();
        }
    }

    public void NextItem()
    {
        _current++;
        if (_current >= _items.Count)
        {
            _current = 0;
        }
        ShowCurrentItem();
    }

    public void PreviousItem()
    {
        _current--;
        if (_current < 0)
        {
            _current = _items.Count - 1;
        }
        ShowCurrentItem();
    }

    public Item getCurrentItem()
    {
        return _items[_current];
    }

    public void isItemBought(bool bought)
    {
        _bought[_current] = bought;
    }

    public void SelectItem()
    {
        _selected = _current;
    }

    public void InstantiateSelectedItem()
    {
        LoadItems();
        _current = _selected;
        ShowItem(_selected);
    }

    public void SaveItemsUsed()
    {
        LoadItems();
        PlayerPrefs.SetString(gameObject.name, _items[_selected].ID);
    }

    /// <summary>
    /// Shows the current item and fills the arrangement panel: select when owned, buy (or watch)
    /// when its level is reached, buy now (early, dearer) when it is not.
    /// </summary>
    private void ShowCurrentItem()
    {
        LoadItems();
        ShowItem(_current);

        Item item = _items[_current];
        ArrangementManager arrangement = Managers.Arrangement;
        // A buy-now offer belongs to the item it was opened for.
        arrangement.BuyNowPanel.SetActive(false);
        arrangement.arrangementPanel.SetActive(true);
        arrangement.SetDisplayText(item.Title, item.Price, item.LevelUnlock);

        if (_bought[_current])
        {
            arrangement.selectButton.SetActive(true);
            arrangement.buyButton.SetActive(false);
            arrangement.BuyNowButton.SetActive(false);
            arrangement.watchToUnlock.SetActive(false);
            arrangement.levelUnlockDisplay.SetActive(false);
        }
        else if (Managers.Level.level >= item.LevelUnlock)
        {
            arrangement.buyButton.SetActive(true);
            arrangement.watchToUnlock.SetActive(true);
            arrangement.selectButton.SetActive(false);
            arrangement.BuyNowButton.SetActive(false);
            arrangement.levelUnlockDisplay.SetActive(false);
        }
        else
        {
            arrangement.BuyNowButton.SetActive(true);
            arrangement.levelUnlockDisplay.SetActive(true);
            arrangement.watchToUnlock.SetActive(false);
            arrangement.buyButton.SetActive(false);
            arrangement.selectButton.SetActive(false);
        }
    }

    // The item's instance becomes the container's only child.
    private void ShowItem(int index)
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            Destroy(transform.GetChild(i).gameObject);
        }

        GameObject shown = Instantiate(itemPrefabs[index]);
        shown.transform.SetParent(transform, false);
    }
}
