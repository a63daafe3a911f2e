using UnityEngine;

public class Picker : MonoBehaviour
{
    // Coins picked up in the circle; CoinManager zeroes it after startup.
    public static int CoinsNumber;
}
