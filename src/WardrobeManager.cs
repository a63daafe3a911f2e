using UnityEngine;

/// <summary>
/// The dressing room's twin of ArrangementManager's mode: clothes are picked on the wardrobe
/// containers through the same arrangement panel.
/// </summary>
public class WardrobeManager : MonoBehaviour, IGameManager
{
    public bool isActiveWarderobe;
    public GameObject wardrobeCanvas;
    public InstantiateItems[] wardrobeContainers;

    public ManagerStatus status { get; private set; }

    public void Startup()
    {
        status = ManagerStatus.Started;
    }

    public void WardrobeMode(bool isActive)
    {
        isActiveWarderobe = isActive;
        wardrobeCanvas.SetActive(isActive);
        Managers.Arrangement.arrangementPanel.SetActive(false);

        if (isActive)
        {
            Managers.Room.ButonsMain.SetActive(false);
        }
        else
        {
            VracajNormalno();
        }
    }

    /// <summary>
    /// Puts back and saves the selected item of every wardrobe container.
    /// </summary>
    public void VracajNormalno()
    {
        foreach (InstantiateItems container in wardrobeContainers)
        {
            container.InstantiateSelectedItem();
            container.SaveItemsUsed();
        }
    }
}
