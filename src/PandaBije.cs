using UnityEngine;

/// <summary>
/// PandaAkcija must be assigned in the Inspector, or every punch method throws.
/// </summary>
public class PandaBije: MonoBehaviour
{
	//PODEŠAVANJA
	public Animator PandaAkcija;
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	//SKRIPTA ZA PRIZIVNJE POJEDINIH PANDINIH UDARACA
	
	public void PrviUdarac ()
	{
		// Each string must exactly match a state name in the Animator Controller; Play switches
		// immediately, without blending.
		PandaAkcija.Play ("PrviUdarac");
	}
	
	public void DrugiUdarac ()
	{
		PandaAkcija.Play ("DrugiUdarac");
	}
	
	public void TreciUdarac ()
	{
		PandaAkcija.Play ("TreciUdarac");
	}
	
	public void CetvrtiUdarac ()
	{
		PandaAkcija.Play ("CetvrtiUdarac");
	}
	
	public void PetiUdarac ()
	{
		PandaAkcija.Play ("PetiUdarac");
	}
	
}
