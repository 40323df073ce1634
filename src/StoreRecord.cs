/*
 * Holds the weapon shop's saved state as static properties over PlayerPrefs: the gun shown, the
 * gun equipped, per-gun bought flags and two switches. Guns are numbered 1 to 5.
 */
using UnityEngine;

public class StoreRecord {

	/// <summary>
	/// GunsManager fills its price array from its own literals, not from these constants.
	/// </summary>
	public const int Weapon1Cost = 100;
	public const int Weapon2Cost = 500;
	public const int Weapon3Cost = 1000;
	public const int Weapon4Cost = 1500;
	public const int Weapon5Cost = 2000;
	public const int totalWeapons = 5;




	public static int WeaponClicked {

		get{
			return PlayerPrefs.GetInt("WeaponClicked", 1);
		}
		set{
			
			// Values above 5 are ignored, so GunsManager's step from 5 to 6 leaves 5 stored, while
			// 0 and negatives are accepted.
			if(value<=5)
			{
				PlayerPrefs.SetInt("WeaponClicked", value);
			}
		}

		
	}

	public static int EquipedGun {
		
		get{
			return PlayerPrefs.GetInt("equipedGun", 1);
			
			
		}
		set{
			if(value<=5)
			{
				PlayerPrefs.SetInt("equipedGun", value);
			}
		}
		
	}

	public static int UnlockedWeapon {
		
		get{
			return PlayerPrefs.GetInt("UnlockedWeapon", 5);
		}
		set{
			if(value<=5)
			{
				PlayerPrefs.SetInt("UnlockedWeapon", value);
			}
		}
		
	}
	
	
	/// <summary>
	/// GunsManager treats 1 as owned and only ever writes 1; a missing key reads as 0.
	/// </summary>
	public static int L96A1Bought {
		get {
			return PlayerPrefs.GetInt("L96A1Bought", 0);
		}
		set {
			
			
			PlayerPrefs.SetInt("L96A1Bought", value);
		}
	}

	public static int AK47Bought {
		get {
			return PlayerPrefs.GetInt("AK47Bought", 0);
		}
		set {
			
			
			PlayerPrefs.SetInt("AK47Bought", value);
		}
	}

	public static int F2000Bought {
		get {
			return PlayerPrefs.GetInt("F2000Bought", 0);
		}
		set {
			
			
			PlayerPrefs.SetInt("F2000Bought", value);
		}
	}

	public static int M21Bought {
		get {
			return PlayerPrefs.GetInt("M21Bought", 0);
		}
		set {
			
			
			PlayerPrefs.SetInt("M21Bought", value);
		}
	}

	public static int selectedGun {
		
		get{
			return PlayerPrefs.GetInt("selectedGun", 0);
			
			
		}
		set{
			PlayerPrefs.SetInt("selectedGun", value);
		}
		
	}
	
	
	public static int SwithButton {
		get { 
			return PlayerPrefs.GetInt("SwithButton", 0);
		}
		set { 
			// Only 0 or 1 is stored; any other value is dropped.
			if (value == 1 || value == 0)
			{
				PlayerPrefs.SetInt("SwithButton", value);
			}
		}
	}
	
	/// <summary>
	/// A plain static, not stored in PlayerPrefs like the other members.
	/// </summary>
	public static bool Swapflag=false;

}
