/*
 * Runs the room-arrangement shop. It shows an item's title, price and unlock level, and it can
 * sell the item for coins, after a reward video, or through a buy-now panel that skips the level
 * check. It then selects the item and switches the rooms in and out of arrangement mode. Ordinary
 * items go through the InstantiateItems container held in _lastInstanciateItemsUsed and are saved
 * in PlayerPrefs under the item's ID. Special items are used while
 * SpecialClothes.instance.ChangeSpecialBuyNow is set; they go through SpecialClothes and are saved
 * under their list index. SetDisplayText must run before the buy methods, because it fills the
 * price and level fields they read.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ArrangementManager : MonoBehaviour, IGameManager
{
	public GameObject GledajVideo;
	public GameObject partikalparent;
	public AudioClip Select;
	public AudioSource Global ;
	public AudioClip ImaPare ;
	public AudioClip NemaPare ;
	public AudioClip Next ;
	public GameObject SpavacaCanvas;
	public ParticleSystem KupioEffekt;
	
	public Text itemTitle;
	
	public Text itemUnlockLevelText;
	
	public Text itemPriceText;
	
	public GameObject buyButton;

	public GameObject selectButton;

	public GameObject watchToUnlock;

	public GameObject levelUnlockDisplay;

	public GameObject lockImage;

	public GameObject arrangementPanel;

	public GameObject enterArrangementButton;

	public GameObject kada;

	public GameObject lavabo;

	public GameObject exitArrangementButton;

	public GameObject playerUI;

	public  GameObject shower ;

	public GameObject foodCanvas ;

	public GameObject EnterWardrobeMode ;

	public GameObject character ;
	public GameObject Sapun;
	public GameObject Hrana1;
	public GameObject Hrana2;
	public GameObject Hrana3;
	public GameObject NAPITCI;
	public GameObject Prekidac;



	int CEnaNova;

	/// <summary>
	/// Set to 1 after a successful purchase and to 0 by Startup or by a failed purchase attempt.
	/// </summary>
	public int Buyed;
	bool IdeEfekt;

	public Animator ArangmentIcon;

	/// <summary>
	/// Set by ArrangementMode before its branches run, so the exit branch there sees the new value.
	/// </summary>
	public bool isActiveArrangment;

	public GameObject Character;
	public GameObject Guitar;
	public GameObject MiniGames;

	public ManagerStatus status {get; private set;}

	/// <summary>
	/// Part of IGameManager; it clears Buyed and reports the manager as started.
	/// </summary>
	public void Startup()
	{
		Buyed = 0;
		status = ManagerStatus.Started;
	}

	/// <summary>
	/// Unity calls this when focus changes. On regaining focus inside arrangement mode, it puts the
	/// character back at the pause position and hides the same buttons and UI that
	/// ArrangementMode(true) hides.
	/// </summary>
	public void OnApplicationFocus(bool focus)
	{
		if (focus && isActiveArrangment) 
		{	
			character.transform.position = Managers.Room.PausePosition;
			EnterWardrobeMode.SetActive(false);
			Guitar.SetActive(false);
			MiniGames.SetActive(false);
			playerUI.SetActive(false);
		}
	}

	/// <summary>
	/// Shows the buy-now panel and raises the price by a quarter of the base price per missing
	/// level, using integer arithmetic evaluated left to right. For example, with base 200, unlock
	/// level 10 and player level 6: 4*200*1/4 = 200, plus 200 = 400. With base 50 and three missing
	/// levels: 150/4 truncates to 37, plus 50 = 87. The base comes from MoneyZaGore, so reopening
	/// the panel does not compound the price.
	/// </summary>
	public void OpenBuyNow()
	{
		BuyNowButton.SetActive(false);
		BuyNowPanel.SetActive(true);
		TekstLevel.text = _itemUnlockLevel.ToString();
		_itemPrice = ((_itemUnlockLevel - Managers.Level.level) * MoneyZaGore * 1 / 4) + MoneyZaGore;
		PareText.text = _itemPrice.ToString();
	}

	/// <summary>
	/// Shows whatever _itemPrice holds at this point, which is either the base price from
	/// SetDisplayText or the raised price from OpenBuyNow, depending on which ran last.
	/// </summary>
	public void OpenBuyforCoins()
	{
		BuyforCoins.SetActive(true);

	 
		
		TekstLevel.text = _itemUnlockLevel.ToString();
		PareText2.text = _itemPrice.ToString();
		
	}

	public void Close()
	{
		BuyNowPanel.SetActive(false);
		BuyNowButton.SetActive(true);
	}

	public void CloseCoinstoUnlock()
	{
		BuyforCoins.SetActive(false);
	}

	/// <summary>
	/// When a reward video is available, it is requested with a different string for special and
	/// ordinary mode. Otherwise the coin panel opens instead.
	/// </summary>
	public void watchtounlock()
	{
		if(SpecialClothes.instance.ChangeSpecialBuyNow)
		{
			if (adsUnity.IMA_rewardVideo == true)
			{
				adsUnity.ShowRewardVide0("Kupljeno3");
				Debug.Log("Otvorio video");
			}
			else
			{
				OpenBuyforCoins();
				Debug.Log("Otvorio panel za coinse");
			}
		}
		else
		{
			if (adsUnity.IMA_rewardVideo == true)
			{
				adsUnity.ShowRewardVide0("Kupljeno2");
				Debug.Log("Otvorio video");
			}
			else
			{
				OpenBuyforCoins();
				Debug.Log("Otvorio panel za coinse");
			}
		}
	}

	/// <summary>
	/// The price is stored both as the current price and as MoneyZaGore, the base that OpenBuyNow
	/// scales. The lock image shows only while the player's level is below the unlock level, so
	/// level 5 with unlock level 5 counts as unlocked.
	/// </summary>
	public void SetDisplayText(string _title, int _price, int _unlockLevel)
	{
		_itemPrice = _price;
		MoneyZaGore = _itemPrice;
		itemPriceText.text = _price.ToString();
		
		_itemUnlockLevel = _unlockLevel;
		if (Managers.Level.level >= _itemUnlockLevel)
		{
			lockImage.SetActive(false);
		}
		else
		{
			lockImage.SetActive(true);
		}

		itemTitle.text = _title;
		itemUnlockLevelText.text = _unlockLevel.ToString();
	}

	/// <summary>
	/// Nothing in this class assigns this field, yet every ordinary-mode buy, select and browse
	/// call dereferences it, so it must point at a container first.
	/// </summary>
	[HideInInspector]
	public InstantiateItems _lastInstanciateItemsUsed;
	[HideInInspector]
	public GameObject _displayCanvas;
	/// <summary>
	/// Re-read from Managers.Room.currentArrangementCanvas on each ArrangementMode call, so the
	/// canvas toggled is the one current at that moment.
	/// </summary>
	GameObject _houseArrangementCanvas;

	/// <summary>
	/// In ordinary mode, this plays the Next sound and then advances the last container. In special
	/// mode, it hands off to SpecialClothes with no sound.
	/// </summary>
	public void CallNextItem()
	{
		if(!SpecialClothes.instance.ChangeSpecialBuyNow)
		{
			Debug.Log("Ordinary");
			NextItem_func();
			_lastInstanciateItemsUsed.NextItem();
	      }
      else
		{
			Debug.Log("nextMoveSpecial");
			SpecialClothes.instance.NextItem();
		}
	}

	public void CallPreviousItem()
	{
		if(!SpecialClothes.instance.ChangeSpecialBuyNow)
		{
			NextItem_func();
			_lastInstanciateItemsUsed.PreviousItem();
		}
		else
		{
			SpecialClothes.instance.PreviousItem();
		}
	}

	/// <summary>
	/// Marks the current item bought and selects it before the reward video is requested.
	/// </summary>
	public void StringZaReklame2()
	{
		PlayerPrefs.SetInt(_lastInstanciateItemsUsed.getCurrentItem().ID, 1);
		_lastInstanciateItemsUsed.isItemBought(true);
		SelectItem();

		adsUnity.ShowRewardVide0 ("Kupljeno2");
	}

	public void IDEEEE2()
	{
		ZoviPanel2() ;
	}

	/// <summary>
	/// Saves the ordinary item as bought, shows watchedPanel, and replaces the watch button with
	/// the select button. OkPanel2 later closes that panel and finishes the purchase through Cekaj.
	/// </summary>
	public void ZoviPanel2()
	{
		PlayerPrefs.SetInt(_lastInstanciateItemsUsed.getCurrentItem().ID, 1);
		_lastInstanciateItemsUsed.isItemBought(true);
		watchedPanel.SetActive(true);
		watchToUnlock.SetActive(false);
		selectButton.SetActive(true);
	}

	public void IDEEEE3()
	{
		ZoviPanel3() ;
	}

	/// <summary>
	/// Marks the special item at SpecialClothes.instance.Number as bought in both the list and
	/// PlayerPrefs, keyed by the index as a string. It then runs the same effect, sound and
	/// selection as a coin purchase.
	/// </summary>
	public void ZoviPanel3()
	{
		Debug.Log("ODgledaoVideoooo");
		SpecialClothes.instance.SpecialList[SpecialClothes.instance.Number].Kupljeno = 1;
		PlayerPrefs.SetInt (SpecialClothes.instance.Number.ToString(), SpecialClothes.instance.SpecialList[SpecialClothes.instance.Number].Kupljeno);
		StartCoroutine("Upali");
		watchToUnlock.SetActive(false);
		BuyforCoins.SetActive(false);
		selectButton.SetActive(true);
		Global.clip = ImaPare;
		Global.Play();
		SelectItem();
		Buyed = 1;
		Debug.Log("  !    1");
	}

	public void OkPanel2()
	{
		// The coroutine is started by its method name, so renaming Cekaj, Upali or Stop requires
		// updating every string that refers to them.
		StartCoroutine("Cekaj");
		watchedPanel.SetActive(false);
	}

	/// <summary>
	/// Same as Cekaj, but outside the editor it also calls a Java method on the current Android
	/// activity through the UnityPlayer class.
	/// </summary>
	IEnumerator Cekaj2()
	{
		BuyItem1();
		yield return new WaitForSeconds(0.2f);
		SelectItem();

		if (!Application.isEditor)
		{
			using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject obj_Activity = 
			       cls_UnityPlayer.GetStatic<AndroidJavaObject> ("currentActivity")) 
				{
					obj_Activity.Call ("callFlurry_single", "VideoZaKape etc");
				}
			}
		}
	}

	/// <summary>
	/// Turns the purchase particle emission on for two seconds.
	/// </summary>
	IEnumerator Upali()
	{
		KupioEffekt.enableEmission = true;
		yield return new WaitForSeconds(2f);
		KupioEffekt.enableEmission = false;
	}



	public void StringZaReklame()
	{
		PlayerPrefs.SetInt(_lastInstanciateItemsUsed.getCurrentItem().ID, 1);
		_lastInstanciateItemsUsed.isItemBought(true);
		SelectItem();

		adsUnity.ShowRewardVide0 ("Kupljeno");
	}

	/// <summary>
	/// The 0.2 second wait separates the BuyItem1 purchase from the second SelectItem call.
	/// </summary>
	IEnumerator Cekaj()
	{
		BuyItem1();
		yield return new WaitForSeconds(0.2f);
		SelectItem();
	}

	public void IDEEEE()
	{
		StartCoroutine("Cekaj");
	}

	/// <summary>
	/// The first branch needs both enough coins and the unlock level. The second branch lets a
	/// level-locked item be bought while the buy-now panel is open, at the price OpenBuyNow set.
	/// The shop opens only when coins are short, so a level lock alone just plays the failure
	/// sound.
	/// </summary>
	public void BuyItem()
	{
		if ((_itemPrice <= Managers.Coin.value) && (Managers.Level.level >= _itemUnlockLevel))
		{
			Managers.Coin.RemoveCoins(_itemPrice);
			PlayerPrefs.SetInt(_lastInstanciateItemsUsed.getCurrentItem().ID, 1);
			_lastInstanciateItemsUsed.isItemBought(true);
			StartCoroutine("Upali");
			buyButton.SetActive(false);
			levelUnlockDisplay.SetActive(false);
			selectButton.SetActive(true);
			// SelectItem below reassigns Global's clip and plays it, so the Select sound replaces
			// this one on the same source.
			Global.clip = ImaPare ;
			Global.Play();
			SelectItem();
			Buyed = 1;
		}
		else if(BuyNowPanel.activeInHierarchy && (_itemPrice <= Managers.Coin.value))
		{
			Managers.Coin.RemoveCoins(_itemPrice);
			StartCoroutine("Upali");
			PlayerPrefs.SetInt(_lastInstanciateItemsUsed.getCurrentItem().ID, 1);
			_lastInstanciateItemsUsed.isItemBought(true);
			buyButton.SetActive(false);
			levelUnlockDisplay.SetActive(false);
			selectButton.SetActive(true);
			Global.clip = ImaPare ;
			Global.Play();
			SelectItem();
			Buyed = 1;
			BuyNowPanel.SetActive(false);
		}
		else
		{
			Buyed = 0;
			Global.clip = NemaPare ;
			Global.Play();
			if(_itemPrice > Managers.Coin.value)
			{
				Debug.Log("DalSiVeci");
				// The shop is reached by sending "OpenShop" to the object named GameManagers.
				GameObject.Find("GameManagers").gameObject.SendMessage("OpenShop");
			} 
			Debug.Log("Jel ovde prolazi 2");

		}
	}

	/// <summary>
	/// Same flow as BuyItem, but without any coin check or deduction. The unlock level or an open
	/// buy-now panel is enough.
	/// </summary>
	public void BuyItem1()
	{
		if (Managers.Level.level >= _itemUnlockLevel)
		{
			PlayerPrefs.SetInt(_lastInstanciateItemsUsed.getCurrentItem().ID, 1);
			_lastInstanciateItemsUsed.isItemBought(true);
			StartCoroutine("Upali");
			buyButton.SetActive(false);
			levelUnlockDisplay.SetActive(false);
			selectButton.SetActive(true);
			Global.clip = ImaPare ;
			Global.Play();
			SelectItem();
			Buyed = 1;
		}
		else if(BuyNowPanel.activeInHierarchy)
		{
			StartCoroutine("Upali");
			PlayerPrefs.SetInt(_lastInstanciateItemsUsed.getCurrentItem().ID, 1);
			_lastInstanciateItemsUsed.isItemBought(true);
			buyButton.SetActive(false);
			levelUnlockDisplay.SetActive(false);
			selectButton.SetActive(true);
			Global.clip = ImaPare ;
			Global.Play();
			SelectItem();
			Buyed = 1;
			BuyNowPanel.SetActive(false);
		}
		else
		{
			Buyed = 0;
			Global.clip = NemaPare ;
			Global.Play();
			if(_itemPrice > Managers.Coin.value)
			{
				GameObject.Find("GameManagers").gameObject.SendMessage("OpenShop");
			}
			Debug.Log("Jel ovde prolazi");
		}
	}

	/// <summary>
	/// Grants and selects the current ordinary item with no coin cost, sound or particle effect.
	/// </summary>
	public void kupiVideo()
	{
		PlayerPrefs.SetInt(_lastInstanciateItemsUsed.getCurrentItem().ID, 1);
		_lastInstanciateItemsUsed.isItemBought(true);
		watchToUnlock.SetActive(false);
		SelectItem();

	}

	/// <summary>
	/// Uses the coin-unlock panel instead of the level check. In ordinary mode, the purchase is
	/// saved under the item ID. In special mode, it is saved under the list index, as ZoviPanel3
	/// does.
	/// </summary>
	public void BuyItemCoins()
	{
		if(!SpecialClothes.instance.ChangeSpecialBuyNow)
		{
			if ((_itemPrice <= Managers.Coin.value) )
			{
				Managers.Coin.RemoveCoins(_itemPrice);
				PlayerPrefs.SetInt(_lastInstanciateItemsUsed.getCurrentItem().ID, 1);
				_lastInstanciateItemsUsed.isItemBought(true);
				StartCoroutine("Upali");
				watchToUnlock.SetActive(false);
				BuyforCoins.SetActive(false);
				selectButton.SetActive(true);
				Global.clip = ImaPare ;
				Global.Play();
				SelectItem();
				Buyed = 1;
				Debug.Log("  !    1");
			}
			else if(BuyforCoins.activeInHierarchy && (_itemPrice <= Managers.Coin.value))
			{
				Managers.Coin.RemoveCoins(_itemPrice);
				StartCoroutine("Upali");
				PlayerPrefs.SetInt(_lastInstanciateItemsUsed.getCurrentItem().ID, 1);
				_lastInstanciateItemsUsed.isItemBought(true);
				buyButton.SetActive(false);
				levelUnlockDisplay.SetActive(false);
				selectButton.SetActive(true);
				Global.clip = ImaPare ;
				Global.Play();
				SelectItem();
				Buyed = 1;
				BuyforCoins.SetActive(false);
				Debug.Log("  !    2");
			}
			else
			{
				// Coins are the only condition checked here, so reaching this branch means the
				// player cannot afford the item.
				Buyed = 0;
				Global.clip = NemaPare ;
				Global.Play();
				if(_itemPrice > Managers.Coin.value)
				{
					GameObject.Find("GameManagers").gameObject.SendMessage("OpenShop");
					Debug.Log("        Otvara Shop COINS");

				} 
				Debug.Log("  !    3");
				Debug.Log("Jel ovde prolazi  3");
			}
		}
		else
		{
			 
			if (_itemPrice <= Managers.Coin.value )
			{
				Managers.Coin.RemoveCoins(_itemPrice);
				SpecialClothes.instance.SpecialList[SpecialClothes.instance.Number].Kupljeno = 1;
				PlayerPrefs.SetInt (SpecialClothes.instance.Number.ToString(), SpecialClothes.instance.SpecialList[SpecialClothes.instance.Number].Kupljeno);
				StartCoroutine("Upali");
				watchToUnlock.SetActive(false);
				BuyforCoins.SetActive(false);
				selectButton.SetActive(true);
				Global.clip = ImaPare ;
				Global.Play();
				SelectItem();
				Buyed = 1;
				Debug.Log("  !    1");
			}
			else if(BuyforCoins.activeInHierarchy && (_itemPrice <= Managers.Coin.value))
			{
				Managers.Coin.RemoveCoins(_itemPrice);
				StartCoroutine("Upali");
				SpecialClothes.instance.SpecialList[SpecialClothes.instance.Number].Kupljeno = 1;
				PlayerPrefs.SetInt (SpecialClothes.instance.Number.ToString(), SpecialClothes.instance.SpecialList[SpecialClothes.instance.Number].Kupljeno);
				buyButton.SetActive(false);
				levelUnlockDisplay.SetActive(false);
				selectButton.SetActive(true);
				Global.clip = ImaPare ;
				Global.Play();
				SelectItem();
				Buyed = 1;
				BuyforCoins.SetActive(false);
				Debug.Log("  !    2");
			}
			else
			{
				// Unlike the ordinary branch, this always opens the shop without testing the price
				// again.
				Buyed = 0;
				Global.clip = NemaPare ;
				Global.Play();
				Debug.Log("  !    3");
				GameObject.Find("GameManagers").SendMessage("OpenShop");
			}

		}
	}

	/// <summary>
	/// Ordinary selection goes to the container and saves "SpecialBroj" as 0. Special selection
	/// saves the index under "SelectedSpecial" and sets "SpecialBroj" to 1, which records which
	/// kind of item is currently chosen.
	/// </summary>
	public void SelectItem()
	{
		Global.clip = Select ;
		Global.Play();
		if(!SpecialClothes.instance.ChangeSpecialBuyNow)
		{
			Debug.Log("zastpppve");
			_lastInstanciateItemsUsed.SelectItem();
			Debug.Log("OvdeNijeSpecial");
			SpecialClothes.instance.DalJeSpecial = 0;
			PlayerPrefs.SetInt("SpecialBroj",SpecialClothes.instance.DalJeSpecial);
		}
		else
		{
			Debug.Log("asdasd");
			SpecialClothes.instance.SelectSpecial = SpecialClothes.instance.Number;
			PlayerPrefs.SetInt ("SelectedSpecial", SpecialClothes.instance.SelectSpecial);
			SpecialClothes.instance.DalJeSpecial = 1;
			PlayerPrefs.SetInt("SpecialBroj",SpecialClothes.instance.DalJeSpecial);
		}

		// The changing animation plays only while Presvlacenje1 is active in the room.
		if (Managers.Room.Presvlacenje1.activeInHierarchy)
		{
			Managers.Player.anim.Play("PresvlacenjeSoba");
		}
	}

	public void NextItem_func()
	{
		Global.clip = Next ;
		Global.Play();
	}

	/// <summary>
	/// Rebuilds and saves the selected item in each InstantiateItems component on the active
	/// objects tagged "item-container". ArrangementMode does the same when leaving the mode.
	/// </summary>
	public void VracajNormalno()
	{
		Debug.Log("PRvoArrangment");
		watchToUnlock.SetActive(false);
		GameObject[] allContainers = GameObject.FindGameObjectsWithTag("item-container");

		foreach (GameObject item in allContainers)
		{
			InstantiateItems instantiateItem = item.GetComponent<InstantiateItems>();
			if (instantiateItem != null)
			{
				instantiateItem.InstantiateSelectedItem();
				instantiateItem.SaveItemsUsed();
			}

		}
	}

	/// <summary>
	/// Most objects are set to the opposite of isActive, so entering hides them and leaving shows
	/// them. Stop runs on both entry and exit.
	/// </summary>
	public void ArrangementMode(bool isActive)
	{
		partikalparent.SetActive(!isActive);
		CetkaWc.SetActive (!isActive);
		CetkaSpavaca.SetActive(!isActive);
		StartCoroutine("Stop");
		SpavacaCanvas.SetActive(!isActive);
		isActiveArrangment = isActive;
		LivingRoomIkonice.SetActive(!isActive);
		_houseArrangementCanvas = Managers.Room.currentArrangementCanvas;
		playerUI.SetActive(!isActive);
		Sapun.SetActive(!isActive);
		_houseArrangementCanvas.SetActive(isActive);
		arrangementPanel.SetActive(false);
		enterArrangementButton.SetActive(false);
		kada.SetActive(false);
		lavabo.SetActive(false);
		Managers.Room.ArrangeIcon.SetActive(! isActive);
		exitArrangementButton.SetActive(isActive);
		character.transform.position = Managers.Room.PausePosition;
		shower.SetActive(!isActive);
		foodCanvas.SetActive(!isActive);
		Hrana1.SetActive(!isActive);
		Hrana2.SetActive(!isActive);
		Hrana3.SetActive(!isActive);
		NAPITCI.SetActive(!isActive);
		Prekidac.SetActive(!isActive);
		Managers.Room.IkonicaReklamaSpavaca.SetActive(!isActive);

		if(isActive)
		{
			Managers.Room.Gift.SetActive (false);
		}
		if (isActive)
		{
			Managers.Room.Gift.SetActive (false);
			Managers.Player.anim.Play("Arrangment");
			playerUI.SetActive(false);
			enterArrangementButton.SetActive(false);
			kada.SetActive(false);
			lavabo.SetActive(false);
			EnterWardrobeMode.SetActive(false);
			Guitar.SetActive(false);
			MiniGames.SetActive(false);
		}
		else if(!isActiveArrangment)
		{
			InstantiateItems.prviKlik = false;
			if(Managers.Room.KliknuDnevnu)
			{
				Managers.Level.FoteljaDnevnaIkonica.SetActive(false);
				Managers.Level.ZidDnevnaIkonica.SetActive(false);
				Managers.Level.PodDnevnaIkonica.SetActive(false);
				Managers.Level.TepihDnevnaIkonica.SetActive(false);
				Managers.Level.OgradaDnevnaIkonica.SetActive(false);
				Managers.Room.KliknuDnevnu = false;
			}
			if(Managers.Room.KliknuWc)
			{
				Managers.Level.kadaWc.SetActive(false);
				Managers.Level.prozoriWc.SetActive(false);
				Managers.Level.PlockeWc.SetActive(false);
				Managers.Level.TepihWc.SetActive(false);
				Managers.Level.VrataWc.SetActive(false);
				Managers.Room.KliknuWc = false;
			}
			if(Managers.Room.KliknuKujnu)
			{
				Managers.Level.StoKujna.SetActive(false);
				Managers.Level.ZidKujna.SetActive(false);
				Managers.Level.FriziderKujna.SetActive(false);
				Managers.Room.KliknuKujnu = false;
			}
			if(Managers.Room.KliknuSpavaca)
			{
				Managers.Level.krevetBed.SetActive(false);
				Managers.Level.LampaBed.SetActive(false);
				Managers.Level.PosteljinaBed.SetActive(false);
				Managers.Level.SlikeBed.SetActive(false);
				Managers.Level.ZidBed.SetActive(false);
				Managers.Room.KliknuSpavaca = false;
			}
			playerUI.SetActive(true);
			enterArrangementButton.SetActive(true);
			kada.SetActive(true);
			lavabo.SetActive(true);

			// Only the first active room found is handled, checked in this order: living room,
			// kitchen, WC, bedroom. Only the living room brings back the wardrobe, guitar and
			// mini-game buttons.
			if(Managers.Room.livingRoom.activeInHierarchy)
			{
				character.transform.position = Managers.Room.CharacterLivingRoomPostion;
				if (!Managers.Room.ShopPanel.activeInHierarchy)
				{
					Managers.Player.anim.Play("Idle");
				}
				EnterWardrobeMode.SetActive(true);
				Guitar.SetActive(true);
				MiniGames.SetActive(true);
			}
			else if(Managers.Room.Kitchen.activeInHierarchy)
			{
				if (!Managers.Room.ShopPanel.activeInHierarchy)
				{
					Managers.Player.anim.Play("Idle");
				}
				character.transform.position = Managers.Room.CharacterKitchenPostion;
				EnterWardrobeMode.SetActive(false);
				Guitar.SetActive(false);
				MiniGames.SetActive(false);
			}
			else if (Managers.Room.WC.activeInHierarchy) 
			{

				// The character is moved into the WC only when numberTwo is false and the animator
				// is not already in the WcIzlazi state.
				if(!Managers.Player.wc.numberTwo)
				{
					if(!Managers.Player.anim.GetCurrentAnimatorStateInfo(0).IsName("WcIzlazi"))
					{
						character.transform.position = Managers.Room.CharacterWCPostion;
					}
				}
				if (!Managers.Room.ShopPanel.activeInHierarchy)
				{
					Managers.Player.anim.Play("Idle");
				}
				EnterWardrobeMode.SetActive(false);
				Guitar.SetActive(false);
				MiniGames.SetActive(false);
			}
			else if (Managers.Room.BedRoom.activeInHierarchy)
			{
				// This sets the awake animation, but the later bedroom block runs afterwards, so
				// its Play call is the one that remains.
				if(Managers.Player.isAwake == true)
				{
					if (!Managers.Room.ShopPanel.activeInHierarchy)
					{
						Managers.Player.anim.Play("SpavacaIdleBudan");
					}
					else
					{
						Managers.Player.anim.Play("Arrangment");
					}
					Debug.Log("ygfyuyufjjjju");

				}
				character.transform.position = Managers.Room.CharacterBedRoomPostion;
				EnterWardrobeMode.SetActive(false);
				Guitar.SetActive(false);
				MiniGames.SetActive(false);
			}
		}


		// Leaving the mode rebuilds and saves each tagged container, in the same way as
		// VracajNormalno.
		if(!isActive)
		{
			GameObject[] allContainers = GameObject.FindGameObjectsWithTag("item-container");

			foreach (GameObject item in allContainers)
			{
				InstantiateItems instantiateItem = item.GetComponent<InstantiateItems>();
				if (instantiateItem != null)
				{
					instantiateItem.InstantiateSelectedItem();
					instantiateItem.SaveItemsUsed();
				}

			}
		}

		if (!isActive)
		{
			if(Managers.Room.BedRoom.activeInHierarchy)
			{
				if(Managers.Player.isAwake == true)
				{

					if (!Managers.Room.ShopPanel.activeInHierarchy)
					{
						Managers.Player.anim.Play("SpavacaIdleBudan");
					}
					Debug.Log("OVDE SE BUDI 3");

				}
				else
				{
					// The sleeping animation is set only here, for a player who is not awake.
					Managers.Player.anim.Play("SpavaSoba");
				}
			}
		}
	}

	/// <summary>
	/// Started as a coroutine so the icon animation and sound begin before the mode switch.
	/// </summary>
	public void EnterArangment()
	{
		StartCoroutine(IconClick(0));
	}

	/// <summary>
	/// Plays the icon click and room sound, then waits time seconds before entering. EnterArangment
	/// passes 0.
	/// </summary>
	IEnumerator IconClick(float time)
	{
		ArangmentIcon.Play("klikCetka");
		Managers.Room.GlobalAudioSource.clip = Managers.Room.NexTRoom;
		Managers.Room.GlobalAudioSource.Play ();
		yield return new WaitForSeconds(time);
		ArrangementMode(true);
	}

	public GameObject BuyforCoins;
	public GameObject BuyNowPanel;
	public GameObject BuyNowButton;

	public GameObject watchedPanel ;

	/// <summary>
	/// Base price kept by SetDisplayText, which OpenBuyNow scales without overwriting.
	/// </summary>
	int MoneyZaGore;

	public Text TekstLevel ;
	public Text PareText;
	public Text PareText2;

	/// <summary>
	/// Sets MikControl.udarac to true for three seconds, then back to false.
	/// </summary>
	IEnumerator Stop()
	{
		MikControl.udarac = true;
		yield return new WaitForSeconds(3f);
		MikControl.udarac = false;
	}

	/// <summary>
	/// Unlock level and current price of the displayed item. BuyItem, BuyItem1 and BuyItemCoins
	/// read them, and SetDisplayText and OpenBuyNow write them.
	/// </summary>
	int _itemUnlockLevel;
	int _itemPrice;

	public GameObject LivingRoomIkonice;
	public GameObject CetkaSpavaca;
	public GameObject CetkaWc;



}
