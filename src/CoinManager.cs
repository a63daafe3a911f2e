using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class CoinManager : MonoBehaviour , IGameManager {

	public Text coinDisplay;
	public ManagerStatus status{ get; private set;}
	public TextMesh coinDisplaySupermarket;
	public int value ;

	public void Startup()
	{
		
		// The balance is the saved "coins" (50 if never saved) plus Moneyyy.Money. For example, 50
		// + 20 = 70.
		value = PlayerPrefs.GetInt("coins",50)+Moneyyy.Money;
		coinDisplay.text = value.ToString();
		coinDisplaySupermarket.text = value.ToString();
		status = ManagerStatus.Started;
		StartCoroutine (JustWaithASec(1));

	}


	public void AddCoins(int amount)
	{
		// Each change saves "coins" and updates both displays. No lower bound is applied.
		value += amount;
		PlayerPrefs.SetInt ("coins", value);
		coinDisplay.text = value.ToString ();
		coinDisplaySupermarket.text = value.ToString ();
	}

	public void RemoveCoins(int amount)
	{
		value -= amount;
		PlayerPrefs.SetInt ("coins", value);
		coinDisplay.text = value.ToString ();
		coinDisplaySupermarket.text = value.ToString ();
	}


	/// <summary>
	/// After the delay, the balance that includes Moneyyy.Money is saved under "coins", then
	/// Picker.CoinsNumber and Moneyyy.Money are zeroed and the zeros are stored under their keys.
	/// </summary>
	IEnumerator JustWaithASec(float time)
	{
		yield return new WaitForSeconds(time);
		PlayerPrefs.SetInt ("coins", value);
		Picker.CoinsNumber = 0;
		Moneyyy.Money = 0;

		PlayerPrefs.SetInt ("CircleCoins", Picker.CoinsNumber);
		PlayerPrefs.SetInt ("MoneyCircle", Moneyyy.Money);
	}

}
