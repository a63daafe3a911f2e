using UnityEngine;

/// <summary>
/// On the guitar panel: isOpen is true while the panel is enabled.
/// </summary>
public class PlayGuitar : MonoBehaviour
{
    public static bool isOpen;

    void OnEnable()
    {
        isOpen = true;
    }

    void OnDisable()
    {
        isOpen = false;
    }
}
