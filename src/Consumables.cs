/*
 * Runs a grenade and medipack shop panel. Two buttons raise per-item counters, and Update redraws
 * the counts and recomputes the total on each frame. purchase then spends PlayerCash and moves the
 * counters into the saved stock. Both items share one Price, which Start copies into each.
 */
using UnityEngine;
using UnityEngine.UI;

public class Consumables : MonoBehaviour {

	public Text counttext2;
	int counter2;

	public Text counttext3;
	int counter3;

	int Generadepricevalue ;
	int medicalpricevalue ;
	public Text totalpaymenttext;
	int totalpaymentvalue;

	int Generadequantitypricevalue;
	int medicalquantitypricevalue;

	public int Price;
	// Use this for initialization
	void Start ()
	{
		Generadepricevalue = Price;
		medicalpricevalue = Price;


	}

	// Update is called once per frame
	void Update ()
	{

	counttext2.text = counter2.ToString();

		counttext3.text = counter3.ToString();

		Generadequantitypricevalue = counter2 * Generadepricevalue;
		medicalquantitypricevalue = counter3 * medicalpricevalue;

		totalpaymentvalue =counter2*Generadepricevalue+counter3*medicalpricevalue;

		totalpaymenttext.text = totalpaymentvalue.ToString();
		}

	public void Generadepurchase ()
	{
		counter2++; 

	}

	public void medicalpurchase ()
	{
		counter3++;

	}

	/// <summary>
	/// Uses the total from the last Update. For example, Price 50 with two grenades and one
	/// medipack gives 150; with 100 cash nothing changes and the counters stay.
	/// </summary>
	public void purchase ()
	{
		if (PreferenceManager.PlayerCash >= totalpaymentvalue) {
					
			
			PreferenceManager.PlayerCash = PreferenceManager.PlayerCash - totalpaymentvalue;
			PreferenceManager.GrenadeCount += counter2;
			PreferenceManager.MediPackCount += counter3;

			if (counter2 > 0 || counter3 > 0) {
				reset ();
			
			}
		}
	}
	public void reset ()
	{
		counter2 = 0;
		counter3 = 0;
	}
}
