/*
 * Lets the player browse and wear special outfits from SpecialList. Each entry gives a hat prefab
 * placed under Glava, a texture for _material and, when treciModel is set, a second prefab under
 * Vrat. Awake publishes the static instance, loads ownership flags and, when the saved SpecialBroj
 * is 1, puts the saved SelectedSpecial entry back on. NextItem and PreviousItem step Number around
 * the list, rebuild the models and set Managers.Arrangement's buttons by ownership. Entry 0 acts
 * as the base look, and its texture is what _Odela and the reset methods restore.
 */
using System.Collections.Generic;
using UnityEngine;

public class SpecialClothes : MonoBehaviour
{


    /// <summary>
    /// Set in Awake, so it is null until a component has awoken and refers to the last one to do
    /// so.
    /// </summary>
    public static SpecialClothes instance;
    /// <summary>
    /// _material receives the chosen entry's Clothes texture, while _Odela is reset to entry 0's.
    /// Setting mainTexture on a shared Material asset changes every renderer that uses it.
    /// </summary>
    public Material _material;
    public Material _Odela;
    /// <summary>
    /// Holds a regular hat; UnistiKape removes its first child so that hat is not worn together
    /// with a special one.
    /// </summary>
    public GameObject GlavaKape;
    /// <summary>
    /// _item and _item2 are the hat and second model currently spawned; both are destroyed before
    /// each new pair.
    /// </summary>
    private GameObject _item;
    private GameObject _item2;

    public int selected = 0;

    /// <summary>
    /// Entry 0 needs no purchase to select, and its Clothes texture is the default.
    /// </summary>
    public List<ClothesSwap> SpecialList;

    /// <summary>
    /// ChangeSpecial and ChangeSpecialBuyNow are raised by browsing or by ChangeSpecialIcon and
    /// cleared by VratiNaNulu and ChangeSpecialIconFalse.
    /// </summary>
    public bool ChangeSpecial = false;
    /// <summary>
    /// Index being browsed; it wraps at both ends of the list.
    /// </summary>
    public int Number;
     public GameObject Glava;
    public GameObject Vrat;
    public bool ChangeSpecialBuyNow;
    /// <summary>
    /// SelectSpecial is the saved SelectedSpecial index; DalJeSpecial is the saved SpecialBroj,
    /// loaded in Awake, where 1 means a special outfit is worn.
    /// </summary>
    public int SelectSpecial;
    public int DalJeSpecial;


    /// <summary>
    /// DalJeSpecial is loaded before InstantiateItem runs, which does nothing unless it is 1.
    /// </summary>
    public void Awake()
    {
        DalJeSpecial = PlayerPrefs.GetInt("SpecialBroj");
        instance = this;
        CheckBuyed();
        InstantiateItem();
      





    }

    /// <summary>
    /// SelectedSpecial reads as 0 when unsaved and must be a valid SpecialList index. Both branches
    /// spawn the hat, set both textures and remove one regular hat under GlavaKape; the treciModel
    /// branch also spawns the second model under Vrat.
    /// </summary>
    public void InstantiateItem()
    {
        if (DalJeSpecial == 1)
        {
            SelectSpecial = PlayerPrefs.GetInt("SelectedSpecial");

            if (!SpecialList[SelectSpecial].treciModel)
            {


                _item = Instantiate(SpecialList[SelectSpecial].Hats);
                _item.transform.SetParent(Glava.transform, false);
                _Odela.mainTexture = SpecialList[0].Clothes;
                _material.mainTexture = SpecialList[SelectSpecial].Clothes;
                if (GlavaKape.transform.childCount > 0)
                {
                    Destroy(GlavaKape.transform.GetChild(0).gameObject);
                }
            }
            else if (SpecialList[SelectSpecial].treciModel)
            {
                Debug.Log("OVDEeeee");
                _item = Instantiate(SpecialList[SelectSpecial].Hats);
                _item.transform.SetParent(Glava.transform, false);
                _material.mainTexture = SpecialList[SelectSpecial].Clothes;
                _item2 = Instantiate(SpecialList[SelectSpecial].SecondModel);
                _item2.transform.SetParent(Vrat.transform, false);
                _Odela.mainTexture = SpecialList[0].Clothes;
                if (GlavaKape.transform.childCount > 0)
                {
                    Destroy(GlavaKape.transform.GetChild(0).gameObject);
                }
            }
            
        }

    }



    /// <summary>
    /// Loads ownership flags, keyed by list index as a string ("0", "1", ...). A missing key
    /// reads as 0.
    /// </summary>
    public void CheckBuyed()
    {
        for (int a = 0; a < SpecialList.Count; ++a)
        {


            SpecialList[a].Kupljeno = PlayerPrefs.GetInt(a.ToString());

        }
    }




    /// <summary>
    /// Returns to the base look by removing the first child of Glava and of Vrat, restoring entry
    /// 0's texture and clearing both flags. The childCount checks stop GetChild from throwing on an
    /// empty parent. Only one child per parent goes, and Destroy takes effect at the end of the
    /// frame.
    /// </summary>
    public void VratiNaNulu()
    {


        if (Glava.transform.childCount > 0)
        {
            Destroy(Glava.transform.GetChild(0).gameObject);

        }

        if (Vrat.transform.childCount > 0)
        {
            Destroy(Vrat.transform.GetChild(0).gameObject);
        }


        _material.mainTexture = SpecialList[0].Clothes;

        ChangeSpecial = false;
        ChangeSpecialBuyNow = false;

    }


    /// <summary>
    /// With no special worn, it strips the models, restores entry 0's texture and asks
    /// Managers.Arrangement and Managers.Wardrobe to restore their looks. Otherwise it destroys the
    /// spawned pair and re-spawns the saved selection, undoing any browsing.
    /// </summary>
    public void VratiNaNuluSoba()
    {
        if (DalJeSpecial == 0)
        {
            Debug.Log("OVDEeeeePRODJESS");
            if (Glava.transform.childCount > 0)
            {
                Destroy(Glava.transform.GetChild(0).gameObject);

            }

            if (Vrat.transform.childCount > 0)
            {
                Destroy(Vrat.transform.GetChild(0).gameObject);
            }


            _material.mainTexture = SpecialList[0].Clothes;


            Managers.Arrangement.VracajNormalno();
            Managers.Wardrobe.VracajNormalno();
        }

        else
        {
            Debug.Log("IliOVDEeeeee");
            Destroy(_item);
            Destroy(_item2);
            InstantiateItem();
        }

    }









    /// <summary>
    /// Destroys the current pair, advances Number with wrap-around (with 4 entries, 3 goes to 0),
    /// spawns the new entry's models and opens the arrangement panel.
    /// </summary>
    public void NextItem()
    {
      
        Destroy(_item);
        Destroy(_item2);
        Number++;
        _Odela.mainTexture = SpecialList[0].Clothes;


        if (Number > SpecialList.Count - 1)
        {
            Number = 0;
        }

        if(!SpecialList[Number].treciModel)
        {
          
            _item = Instantiate(SpecialList[Number].Hats);
            _item.transform.SetParent(Glava.transform, false);
            _material.mainTexture = SpecialList[Number].Clothes;
            


        }
        else if (SpecialList[Number].treciModel)
        {
           
            _item = Instantiate(SpecialList[Number].Hats);
            _item.transform.SetParent(Glava.transform, false);
            _material.mainTexture = SpecialList[Number].Clothes;

           
            _item2 = Instantiate(SpecialList[Number].SecondModel);
            _item2.transform.SetParent(Vrat.transform, false);
           

        }
        Managers.Arrangement.arrangementPanel.SetActive(true);

      
                // Entry 0 and owned entries (Kupljeno not 0) show the select button. An unowned
                // entry shows watch-to-unlock instead and plays the special asset animation. The
                // buy, level-unlock and buy-now objects are hidden in every case.
                if (Number != 0)
                {
                    if (SpecialList[Number].Kupljeno == 0)
                    {

                    Managers.Player.anim.Play("special asset");
                        Debug.Log("54");
                        Managers.Arrangement.buyButton.SetActive(false);
                        Managers.Arrangement.levelUnlockDisplay.SetActive(false);
                        Managers.Arrangement.BuyNowButton.SetActive(false);
                        Managers.Arrangement.watchToUnlock.SetActive(true);
                        Managers.Arrangement.SetDisplayText(SpecialList[Number].Name, SpecialList[Number].CoinNumber, 1);
                        Managers.Arrangement.selectButton.SetActive(false);

                    }
                    else
                    {
                        Debug.Log("5");
                        Managers.Arrangement.buyButton.SetActive(false);
                        Managers.Arrangement.levelUnlockDisplay.SetActive(false);
                        Managers.Arrangement.BuyNowButton.SetActive(false);
                        Managers.Arrangement.watchToUnlock.SetActive(false);
                        Managers.Arrangement.SetDisplayText(SpecialList[Number].Name, SpecialList[Number].CoinNumber, 1);
                        Managers.Arrangement.selectButton.SetActive(true);
                    }
                }

                else
                {
                    Debug.Log("Ovde12345");
                Managers.Arrangement.buyButton.SetActive(false);
                    Managers.Arrangement.levelUnlockDisplay.SetActive(false);
                    Managers.Arrangement.BuyNowButton.SetActive(false);
                    Managers.Arrangement.watchToUnlock.SetActive(false);
                    Managers.Arrangement.selectButton.SetActive(true);
                    Managers.Arrangement.SetDisplayText(SpecialList[Number].Name, SpecialList[Number].CoinNumber, 1);
                }

        // Marks browsing as started and removes a regular hat so that only the special one shows.
        ChangeSpecialBuyNow = true;
        UnistiKape();
    }



    /// <summary>
    /// Steps back like NextItem does forward: from 0, Number wraps to the last index. Unlike
    /// NextItem, it plays the special asset animation for every non-zero entry, owned or not.
    /// </summary>
    public void PreviousItem()
    {
        _Odela.mainTexture = SpecialList[0].Clothes;
        Destroy(_item);
        Destroy(_item2);
        Number--;

        if (Number < 0)
        {
            Number = SpecialList.Count - 1;
        }

        if (!SpecialList[Number].treciModel)
        {

            _item = Instantiate(SpecialList[Number].Hats);
            _item.transform.SetParent(Glava.transform, false);
            _material.mainTexture = SpecialList[Number].Clothes;


        }
        else if (SpecialList[Number].treciModel)
        {

            _item = Instantiate(SpecialList[Number].Hats);
            _item.transform.SetParent(Glava.transform, false);
            _material.mainTexture = SpecialList[Number].Clothes;


            _item2 = Instantiate(SpecialList[Number].SecondModel);
            _item2.transform.SetParent(Vrat.transform, false);


        }
        Managers.Arrangement.arrangementPanel.SetActive(true);

      

                if (Number != 0)
                {

                    Managers.Player.anim.Play("special asset");
                    if (SpecialList[Number].Kupljeno == 0)
                    {
                       
                        Debug.Log("54");
                        Managers.Arrangement.buyButton.SetActive(false);
                        Managers.Arrangement.levelUnlockDisplay.SetActive(false);
                        Managers.Arrangement.BuyNowButton.SetActive(false);
                        Managers.Arrangement.watchToUnlock.SetActive(true);
                        Managers.Arrangement.SetDisplayText(SpecialList[Number].Name, SpecialList[Number].CoinNumber, 1);
                        Managers.Arrangement.selectButton.SetActive(false);
                       
                    }
                    else
                    {
                        Debug.Log("5");
                        Managers.Arrangement.buyButton.SetActive(false);
                        Managers.Arrangement.levelUnlockDisplay.SetActive(false);
                        Managers.Arrangement.BuyNowButton.SetActive(false);
                        Managers.Arrangement.watchToUnlock.SetActive(false);
                        Managers.Arrangement.SetDisplayText(SpecialList[Number].Name, SpecialList[Number].CoinNumber, 1);
                        Managers.Arrangement.selectButton.SetActive(true);
                    }
                }

                else
                {
                    Debug.Log("Ovde12345");
                Managers.Arrangement.buyButton.SetActive(false);
                    Managers.Arrangement.levelUnlockDisplay.SetActive(false);
                    Managers.Arrangement.BuyNowButton.SetActive(false);
                    Managers.Arrangement.watchToUnlock.SetActive(false);
                    Managers.Arrangement.selectButton.SetActive(true);
                    Managers.Arrangement.SetDisplayText(SpecialList[Number].Name, SpecialList[Number].CoinNumber, 1);
                }

       
        ChangeSpecialBuyNow = true;
        UnistiKape();
    }





    /// <summary>
    /// Raises both flags, removes a regular hat and hands on to Managers.Arrangement.CallNextItem.
    /// </summary>
    public void ChangeSpecialIcon()
    {

        ChangeSpecial = true;
        ChangeSpecialBuyNow = true;
        UnistiKape();
        Managers.Arrangement.CallNextItem();
    }



    /// <summary>
    /// Clears both flags without touching the spawned models.
    /// </summary>
    public void ChangeSpecialIconFalse()
    {

        ChangeSpecial = false;
        ChangeSpecialBuyNow = false;
    }


    /// <summary>
    /// Removes only the first child of GlavaKape, and only if there is one.
    /// </summary>
    public void UnistiKape()
    {
        if (GlavaKape.transform.childCount > 0)
        {
            Destroy(GlavaKape.transform.GetChild(0).gameObject);

        }

    }


   



}
