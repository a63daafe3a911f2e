/*
 * Takes the nine manager components from its own object into static properties, so any script can
 * reach them as Managers.Player, Managers.Database and so on. It then calls their Startup methods
 * in a fixed order and checks each frame until all of them report Started.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sits on the GameManagers object beside every manager and starts them in dependency order.
/// </summary>
public class Managers : MonoBehaviour
{
    /// <summary>
    /// These are static, so an Awake on another GameManagers object overwrites them with that
    /// object's components.
    /// </summary>
    public static PlayerManager Player { get; private set; }
    public static RoomManager Room { get; private set; }
    public static LevelManager Level { get; private set; }
    public static ArrangementManager Arrangement { get; private set; }
    public static CoinManager Coin { get; private set; }
    public static InventoryManager Inventory { get; private set; }
    public static FoodShelfManager FoodShelf { get; private set; }
    public static WardrobeManager Wardrobe { get; private set; }
    public static DatabaseManager Database { get; private set; }

    private List<IGameManager> _startSequence;

    void Awake()
    {
        Player = GetComponent<PlayerManager>();
        Room = GetComponent<RoomManager>();
        Level = GetComponent<LevelManager>();
        Arrangement = GetComponent<ArrangementManager>();
        Coin = GetComponent<CoinManager>();
        Inventory = GetComponent<InventoryManager>();
        FoodShelf = GetComponent<FoodShelfManager>();
        Wardrobe = GetComponent<WardrobeManager>();
        Database = GetComponent<DatabaseManager>();

        // Each manager may use the ones before it in its Startup.
        _startSequence = new List<IGameManager>();
        // Database goes first because FoodShelfManager.Startup reads the food list from it.
        _startSequence.Add(Database);
        _startSequence.Add(Player);
        _startSequence.Add(Coin);
        _startSequence.Add(Inventory);
        _startSequence.Add(FoodShelf);
        _startSequence.Add(Wardrobe);
        _startSequence.Add(Level);
        _startSequence.Add(Arrangement);
        _startSequence.Add(Room);

        StartCoroutine(StartupManagers());
    }

    /// <summary>
    /// The Startup calls run at once, inside Awake; then it waits frame by frame until every
    /// manager reports Started.
    /// </summary>
    private IEnumerator StartupManagers()
    {
        foreach (IGameManager manager in _startSequence)
        {
            manager.Startup();
        }

        int numModules = _startSequence.Count;
        int numReady = 0;

        // The count is rebuilt from zero on each pass. The shown managers set Started inside
        // Startup, so for them the first count already matches.
        while (numReady < numModules)
        {
            numReady = 0;
            foreach (IGameManager manager in _startSequence)
            {
                if (manager.status == ManagerStatus.Started)
                {
                    numReady++;
                }
            }

            // Waiting a frame happens only when some manager is not ready yet. Otherwise the log
            // line runs in the same frame.
            if (numReady < numModules)
            {
                yield return null;
            }
        }

        Debug.Log("All managers started up");
    }
}
