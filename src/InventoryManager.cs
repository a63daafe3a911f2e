using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Owned food counts by food id, saved as one string ("apple:2,milk:1"). In the kitchen each
/// owned food shows as one draggable copy of the food prefab in a container.
/// </summary>
public class InventoryManager : MonoBehaviour, IGameManager
{
    public GameObject[] foodContainers;

    public ManagerStatus status { get; private set; }

    private Dictionary<string, int> _items;
    private List<GameObject> _instantiated = new List<GameObject>();

    public void Startup()
    {
        _items = new Dictionary<string, int>();

        string saved = PlayerPrefs.GetString("inventory", "");
        if (saved != "")
        {
            foreach (string entry in saved.Split(','))
            {
                string[] pair = entry.Split(':');
                _items[pair[0]] = int.Parse(pair[1]);
            }
        }

        status = ManagerStatus.Started;
    }

    public void Save()
    {
        List<string> entries = new List<string>();
        foreach (KeyValuePair<string, int> item in _items)
        {
            entries.Add(item.Key + ":" + item.Value);
        }
        PlayerPrefs.SetString("inventory", string.Join(",", entries.ToArray()));
    }

    public void AddItem(string id)
    {
        if (_items.ContainsKey(id))
        {
            _items[id]++;
        }
        else
        {
            _items[id] = 1;
        }
        Save();
    }

    public void RemoveItem(string id)
    {
        _items[id]--;
        if (_items[id] <= 0)
        {
            _items.Remove(id);
        }
        Save();
    }

    public void HideFoodContainers()
    {
        foreach (GameObject container in foodContainers)
        {
            container.SetActive(false);
        }
    }

    public void DeleteItems()
    {
        foreach (GameObject food in _instantiated)
        {
            Destroy(food);
        }
        _instantiated.Clear();
    }

    /// <summary>
    /// One copy per owned food, container by container; foods beyond the last container are not
    /// shown.
    /// </summary>
    public void InstantiateItem()
    {
        int i = 0;
        foreach (KeyValuePair<string, int> item in _items)
        {
            if (i >= foodContainers.Length)
            {
                break;
            }

            foodContainers[i].SetActive(true);

            GameObject food = Instantiate(Managers.FoodShelf.foodPrefab);
            food.transform.SetParent(foodContainers[i].transform, false);
            food.transform.localPosition = Vector3.zero;
            food.name = item.Key;

            // EatFood reads the food's id from the texture name.
            Texture2D texture = new Texture2D(1, 1);
            texture.name = item.Key;
            Material material = new Material(Shader.Find("Standard"));
            material.mainTexture = texture;
            food.GetComponent<Renderer>().material = material;

            _instantiated.Add(food);
            i++;
        }
    }
}
