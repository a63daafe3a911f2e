using UnityEngine;

/// <summary>
/// On the xylophone panel: IsOpenXyl is true while the panel is enabled.
/// </summary>
public class Xylophone : MonoBehaviour
{
    public static bool IsOpenXyl;

    void OnEnable()
    {
        IsOpenXyl = true;
    }

    void OnDisable()
    {
        IsOpenXyl = false;
    }
}
