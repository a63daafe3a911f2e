/*
 * Handles a click on a shelf food item. If the item's renderer is visible and the price is at most
 * the coin balance, the price is taken from the coin manager and the item's texture name is added
 * to the inventory. A copy of Managers.FoodShelf.foodPrefab with this item's texture is then
 * spawned just in front of the item and added to foodInCart, and the MoneyIma clip plays. When the
 * item is visible but not affordable, MoneyNema plays instead. Until the "firstLaunch" key exists,
 * EatFood.TutorijalKupio limits this to one purchase.
 */
using UnityEngine;

public class BuyFood : MonoBehaviour {

	[HideInInspector] public Food food;
	private GameObject _foodPrefab;
	private GameObject _foodCopy;
	private Vector3 _instantiatePosition;
	private Quaternion _instantiateRotation;
	private Material _newFoodMaterial;
	public void Awake()
	{

	}
	public AudioSource GlobalSource;
	public AudioClip MoneyIma;
	public AudioClip MoneyNema;
	public void OnMouseDown()
	{
		// With no "firstLaunch" key, the first affordable purchase sets EatFood.TutorijalKupio.
		// After that, every click only plays MoneyNema.
		if (!UnityEngine.PlayerPrefs.HasKey ("firstLaunch")) {
			if (!EatFood.TutorijalKupio) {
				// Nothing happens while Managers.Room.KujnaBiraj is active.
				if (!Managers.Room.KujnaBiraj.activeInHierarchy) {
					// This test runs first, so a price equal to the balance counts as affordable.
					// Price 50 with 50 coins buys and leaves 0; price 60 with 50 coins reaches the
					// MoneyNema branch.
					if (GetComponent<Renderer> ().enabled && food.Price <= Managers.Coin.value) {
						EatFood.TutorijalKupio = true;
						Managers.Coin.RemoveCoins (food.Price);
						Managers.Inventory.AddItem (GetComponent<Renderer> ().material.mainTexture.name);
						_foodPrefab = Managers.FoodShelf.foodPrefab;
						// The 0.1 z offset places the spawned copy slightly in front of the shelf
						// item.
						_instantiatePosition = gameObject.transform.position + new Vector3 (0, 0, 0.1f);
						_instantiateRotation = gameObject.transform.rotation;
						_newFoodMaterial = new Material (Shader.Find ("Standard"));
						_newFoodMaterial.CopyPropertiesFromMaterial (GetComponent<Renderer> ().material);
						_newFoodMaterial.mainTexture = GetComponent<Renderer> ().material.mainTexture;
						// The material goes onto the shared prefab before Instantiate, so the copy
						// inherits it. The prefab keeps this texture until the next purchase
						// replaces it.
						_foodPrefab.GetComponent<Renderer> ().material = _newFoodMaterial;
						_foodCopy = Instantiate (_foodPrefab, _instantiatePosition, _instantiateRotation);
						GlobalSource.clip = MoneyIma;
						GlobalSource.Play ();
						Managers.FoodShelf.foodInCart.Add (_foodCopy);
					} else if (GetComponent<Renderer> ().enabled && food.Price >= Managers.Coin.value) {
						GlobalSource.clip = MoneyNema;
						GlobalSource.Play ();
					}
				}
			} else {
				GlobalSource.clip = MoneyNema;
				GlobalSource.Play ();
			}
		} else {
			if (!Managers.Room.KujnaBiraj.activeInHierarchy) {
				if (GetComponent<Renderer> ().enabled && food.Price <= Managers.Coin.value) {
					Managers.Coin.RemoveCoins (food.Price);
					Managers.Inventory.AddItem (GetComponent<Renderer> ().material.mainTexture.name);
					_foodPrefab = Managers.FoodShelf.foodPrefab;
					_instantiatePosition = gameObject.transform.position + new Vector3 (0, 0, 0.1f);
					_instantiateRotation = gameObject.transform.rotation;
					_newFoodMaterial = new Material (Shader.Find ("Standard"));
					_newFoodMaterial.CopyPropertiesFromMaterial (GetComponent<Renderer> ().material);
					_newFoodMaterial.mainTexture = GetComponent<Renderer> ().material.mainTexture;
					_foodPrefab.GetComponent<Renderer> ().material = _newFoodMaterial;
					_foodCopy = Instantiate (_foodPrefab, _instantiatePosition, _instantiateRotation);
					GlobalSource.clip = MoneyIma;
					GlobalSource.Play ();
					Managers.FoodShelf.foodInCart.Add (_foodCopy);
				} else if (GetComponent<Renderer> ().enabled && food.Price >= Managers.Coin.value) {
					GlobalSource.clip = MoneyNema;
					GlobalSource.Play ();
				}
			}
		}
	}
	public void BuyGame()
	{

	}
}
