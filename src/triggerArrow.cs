/*
 * Holds one static flag, noZvuk, that scripts share without needing an instance.
 */
using UnityEngine;

public class triggerArrow : MonoBehaviour
{
    public static bool noZvuk;
}
