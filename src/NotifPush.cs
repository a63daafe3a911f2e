using UnityEngine;

/// <summary>
/// Empty Start, so attaching this component has no effect.
/// </summary>
public class NotifPush : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

}
