using UnityEngine;

/// <summary>
/// One special outfit of SpecialClothes: a hat, an optional second model and a clothes texture.
/// </summary>
[System.Serializable]
public class ClothesSwap
{
    public GameObject Hats;
    public GameObject SecondModel;
    public Texture Clothes;
    public bool treciModel;
    public int Kupljeno;
    public string Name;
    public int CoinNumber;
}
