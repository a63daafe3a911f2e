using UnityEngine;
using System.Collections;

public class Stroksi1 : MonoBehaviour {
    public int DecSpeed;
    public static int StrokaLevel;
	
	public int StrokaLevelPreuzimanje;
	
	public bool decValueRunning;
	public bool incValueRunning;
	
	
	void Awake()
	{
		// The saved level is read from "StrokaLevel1", falling back to the current static value,
		// which is 0 on a fresh start.
		StrokaLevel = PlayerPrefs.GetInt("StrokaLevel1", StrokaLevel);
		
	}
	
	void Update ()
	{
		// Runs every frame; the running flags keep each coroutine from being started twice and the
		// two from running at once, so the level falls to 0 and is then filled again.
		IncDec();
	}
	
	IEnumerator DecValue()
	{
		decValueRunning = true;
		
		// The level drops by 1 every DecSpeed seconds and stops at 0.
		while(StrokaLevel > 0)
		{
			StrokaLevel--;
			StrokaLevelFunc();
			yield return new WaitForSeconds(DecSpeed);
		}
		
		decValueRunning = false;
	}
	
	IEnumerator IncValue()
	{
		incValueRunning = true;
		
		while(StrokaLevel < 100)
		{
			StrokaLevel = 100; 
			StrokaLevelFunc();
			
			yield return new WaitForSeconds(DecSpeed);
		}
		
		incValueRunning = false;
	}
	
	public void IncStrokaValue()
	{
		if(!incValueRunning && !decValueRunning)
		{
			StartCoroutine(IncValue());	
		}
	}
	
	public void DecWCValue()
	{
		if(!decValueRunning && !incValueRunning)
		{
			StartCoroutine(DecValue());	
		}
	}
	
	void IncDec()
	{
		DecWCValue();
		IncStrokaValue();
	}
	
	private void StrokaLevelFunc()
		{ 
    	 PlayerPrefs.SetInt ("StrokaLevel1", StrokaLevel);
		 
		}
	}
