using UnityEngine;

public class Moneyyy : MonoBehaviour
{
    // Coins won elsewhere, added to the balance at startup.
    public static int Money;
}
