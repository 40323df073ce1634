/*
 * Drives a weapon shop carousel over guns numbered 1 to 5. The selected number lives in
 * StoreRecord.WeaponClicked, so it is saved in PlayerPrefs. The arrow handlers move that number
 * and dispatch to a per-gun display method, which shows that gun's image and price. That method
 * then picks which one of Buy, Equip or Equipped to show from StoreRecord's bought flags and
 * EquipedGun. BuyButtonFunc spends PreferenceManager.PlayerCash and sets a bought flag,
 * EquipButtonFunc records the equipped gun, and Update mirrors the cash into txtCash.
 */
using UnityEngine;
using UnityEngine.UI;

public class GunsManager : MonoBehaviour {

	public Image[] GunImg;
	public Text GunPriceText;
	/// <summary>
	/// Indexed by gun number, so slot 0 stays zero. Being static, it is shared by all instances and
	/// refilled by each Awake.
	/// </summary>
	private static int[] arrOfCost = new int[6]; 

	public Button BuyButton;
	public Button EquipedButton;
	public Button EquipButton;
	public ModePanelScript ModeSelectionPanel;

	public Text txtCash;


	void Start () {

	}

	void Awake()
	{
		// The carousel restarts on gun 1 whenever the panel wakes, so the chain below always takes
		// its first branch.
		StoreRecord.WeaponClicked = 1;

		BuyButton.gameObject.SetActive (false);

		arrOfCost [1] = 100;
		arrOfCost [2] = 500;
		arrOfCost [3] = 1000;
		arrOfCost [4] = 1500;
		arrOfCost [5] = 2000;

		// Starts at 1 to match the gun numbers; element 0 of GunImg is never toggled here or in
		// the display methods.
		for(int i = 1; i < GunImg.Length; i++)
		{
			GunImg[i].gameObject.SetActive(false);
		}

		if(StoreRecord.WeaponClicked == 1)
		{
			PistolFunction(1);
		}

		else if(StoreRecord.WeaponClicked == 2)
		{

			AK47Function(2);
		}

		else if(StoreRecord.WeaponClicked == 3)
		{

			F2000Function(3);
		}

		else if(StoreRecord.WeaponClicked == 4)
		{

			L96A1Function(4);
		}

		else if(StoreRecord.WeaponClicked == 5)
		{

			M21Function(5);
		}
	}

	/// <summary>
	/// Redraws the cash every frame, so a purchase shows without any extra call.
	/// </summary>
	void Update()
	{
		txtCash.text = PreferenceManager.PlayerCash.ToString ();
	}

	/// <summary>
	/// Hides this panel and opens mode selection. The Find only succeeds if an object named
	/// SoundManager exists.
	/// </summary>
	public void nextButton()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().OnButtonClick ();
		gameObject.SetActive (false);
		ModeSelectionPanel.show ();
	}


	public void indexerplusplus()
	{	
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().OnButtonClick ();
		
		// A value below 1 is lifted to 1 first, so after the increment the carousel lands on gun
		// 2.
		if(StoreRecord.WeaponClicked < 1)
		{
			StoreRecord.WeaponClicked = 1;
		}

		if(StoreRecord.WeaponClicked >= 1 && StoreRecord.WeaponClicked <= 5)
		{
			// At 5 this tries to store 6, which the StoreRecord setter ignores, so the carousel
			// stays on the last gun.
			StoreRecord.WeaponClicked++;

			Debug.Log ("storerecored plus" + StoreRecord.WeaponClicked);

		}

		if(StoreRecord.WeaponClicked == 1)
		{
			PistolFunction(1);
		}

		else if(StoreRecord.WeaponClicked == 2)
		{

			AK47Function(2);
		}

		else if(StoreRecord.WeaponClicked == 3)
		{

			F2000Function(3);
		}

		else if(StoreRecord.WeaponClicked == 4)
		{

			L96A1Function(4);
		}

		else if(StoreRecord.WeaponClicked == 5)
		{

			M21Function(5);
		}
		

	}

	public void indexerminusminus()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().OnButtonClick ();

		// At 1 this stores 0, which StoreRecord accepts. No branch below matches 0, so the image,
		// price and buttons stay as they were.
		if(StoreRecord.WeaponClicked >= 1 && StoreRecord.WeaponClicked <= 5)
		{
			StoreRecord.WeaponClicked--;

			Debug.Log ("storerecored minus" + StoreRecord.WeaponClicked);
		}

		if(StoreRecord.WeaponClicked == 1)
		{
			PistolFunction(1);
		}
		
		else if(StoreRecord.WeaponClicked == 2)
		{
			
			AK47Function(2);
		}
		
		else if(StoreRecord.WeaponClicked == 3)
		{
			
			F2000Function(3);
		}
		
		else if(StoreRecord.WeaponClicked == 4)
		{
			
			L96A1Function(4);
		}
		
		else if(StoreRecord.WeaponClicked == 5)
		{
			
			M21Function(5);
		}
	}


	/// <summary>
	/// Hides gun images from 1 up, shows the one at index, saves index as WeaponClicked and prints
	/// arrOfCost[index]. The index must be 1 to 5 and within GunImg. The four display methods below
	/// repeat these steps and differ only in the swap method they call.
	/// </summary>
	public void PistolFunction(int index)
	{

		for(int i = 1; i < GunImg.Length; i++)
		{
			GunImg[i].gameObject.SetActive(false);
		}
	
	
		GunImg [index].gameObject.SetActive (true);
		
		StoreRecord.WeaponClicked = index;
		GunPriceText.text = arrOfCost [index].ToString ();

		PistolSwapFunc (index);
	}

	public void AK47Function (int index)
	{

		for(int i = 1; i < GunImg.Length; i++)
		{
			GunImg[i].gameObject.SetActive(false);
		}
		
		
		GunImg [index].gameObject.SetActive (true);

		StoreRecord.WeaponClicked = index;
		GunPriceText.text = arrOfCost [index].ToString ();

		AK47SwapFunc (index);
	}

	public void F2000Function (int index)
	{
		for(int i = 1; i < GunImg.Length; i++)
		{
			GunImg[i].gameObject.SetActive(false);
		}
		
		
		GunImg [index].gameObject.SetActive (true);
		StoreRecord.WeaponClicked = index;
		GunPriceText.text = arrOfCost [index].ToString ();

		F2000SwapFunc (index);
	}

	public void L96A1Function(int index)
	{

		for(int i = 1; i < GunImg.Length; i++)
		{
			GunImg[i].gameObject.SetActive(false);
		}
		
		
		GunImg [index].gameObject.SetActive (true);
		StoreRecord.WeaponClicked = index;
		GunPriceText.text = arrOfCost [index].ToString ();

		L96A1SwapFunc(index);
	}

	public void M21Function(int index)
	{

		for(int i = 1; i < GunImg.Length; i++)
		{
			GunImg[i].gameObject.SetActive(false);
		}
		
		
		GunImg [index].gameObject.SetActive (true);
		
		StoreRecord.WeaponClicked = index;
		GunPriceText.text = arrOfCost [index].ToString ();

		M21SwapFunc (index);
	}

	public void BackButton()
	{
		// Rebuilds the main menu from the MainMenu prefab in Resources and parents it to the
		// object named Canvas. It then sets the menu's local position and scale and destroys this
		// shop panel.
		GameObject mainMenu = Instantiate (Resources.Load ("MainMenu"), new Vector3 (0, 0, 0), Quaternion.Euler (0, 0, 0)) as GameObject;
		mainMenu.transform.parent = GameObject.Find ("Canvas").transform;

		mainMenu.GetComponent<RectTransform> ().localPosition = new Vector3 (1, 1, 1);
		mainMenu.GetComponent<RectTransform> ().localScale = new Vector3 (1, 1, 1);
		
		Destroy (gameObject);

	}

	/// <summary>
	/// Picks the button state for this gun. The equipped gun shows the non-interactive Equipped
	/// button, an owned gun shows Equip, and any other gun shows Buy. The F2000, AK47 and M21
	/// methods follow the same three cases with their own bought flag.
	/// </summary>
	public void L96A1SwapFunc(int index)
	{

		if(index == StoreRecord.EquipedGun)
		{
			EquipedButton.gameObject.SetActive (true);
			EquipButton.gameObject.SetActive (false);
			BuyButton.gameObject.SetActive (false);
			EquipedButton.interactable = false;
		}

		else if (StoreRecord.L96A1Bought == 1 && index != StoreRecord.EquipedGun) 
		{			

			EquipedButton.gameObject.SetActive (false);
			EquipButton.gameObject.SetActive (true);
			BuyButton.gameObject.SetActive (false);
		} 
		
		
		else 
		{
			EquipedButton.gameObject.SetActive (false);
			EquipButton.gameObject.SetActive (false);
			BuyButton.gameObject.SetActive (true);
		} 
	}

	public void F2000SwapFunc(int index)
	{
		
		if(index == StoreRecord.EquipedGun)
		{
			EquipedButton.gameObject.SetActive (true);
			EquipButton.gameObject.SetActive (false);
			BuyButton.gameObject.SetActive (false);
			EquipedButton.interactable = false;
		}
		
		else if (StoreRecord.F2000Bought == 1 && index != StoreRecord.EquipedGun) 
		{			
			
			EquipedButton.gameObject.SetActive (false);
			EquipButton.gameObject.SetActive (true);
			BuyButton.gameObject.SetActive (false);
		} 
		
		
		else 
		{
			EquipedButton.gameObject.SetActive (false);
			EquipButton.gameObject.SetActive (false);
			BuyButton.gameObject.SetActive (true);
		} 
	}

	public void AK47SwapFunc(int index)
	{

		if(index == StoreRecord.EquipedGun)
		{
			EquipedButton.gameObject.SetActive (true);
			EquipButton.gameObject.SetActive (false);
			BuyButton.gameObject.SetActive (false);
			EquipedButton.interactable = false;
		}
		
		
		else if (StoreRecord.AK47Bought == 1 && index != StoreRecord.EquipedGun) 
		{			
			
			EquipedButton.gameObject.SetActive (false);
			EquipButton.gameObject.SetActive (true);
			BuyButton.gameObject.SetActive (false);
		} 
		
		
		else 
		{
			EquipedButton.gameObject.SetActive (false);
			EquipButton.gameObject.SetActive (false);
			BuyButton.gameObject.SetActive (true);
		} 	
	}

	public void M21SwapFunc(int index)
	{
		if(index == StoreRecord.EquipedGun)
		{
			EquipedButton.gameObject.SetActive (true);
			EquipButton.gameObject.SetActive (false);
			BuyButton.gameObject.SetActive (false);
			EquipedButton.interactable = false;
		}


		else if (StoreRecord.M21Bought == 1 && index != StoreRecord.EquipedGun) 
		{			
			
			EquipedButton.gameObject.SetActive (false);
			EquipButton.gameObject.SetActive (true);
			BuyButton.gameObject.SetActive (false);
		} 
		
		
		else 
		{
			EquipedButton.gameObject.SetActive (false);
			EquipButton.gameObject.SetActive (false);
			BuyButton.gameObject.SetActive (true);
		} 	
	}

	/// <summary>
	/// The pistol has no bought flag, so whenever it is not equipped it shows Equip and never Buy.
	/// </summary>
	public void PistolSwapFunc(int index)
	{
		if(index == StoreRecord.EquipedGun)
		{
			EquipedButton.gameObject.SetActive (true);
			EquipButton.gameObject.SetActive (false);
			BuyButton.gameObject.SetActive (false);
			EquipedButton.interactable = false;
		}


		else 
		{			
			
			EquipedButton.gameObject.SetActive (false);
			EquipButton.gameObject.SetActive (true);
			BuyButton.gameObject.SetActive (false);
		} 
	}
	public void BuyButtonFunc()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().OnButtonClick ();
		// Reads the cost by WeaponClicked. For example, on gun 2 (cost 500) with 600 cash, the
		// AK47 flag is set and cash drops to 100; with 400 cash nothing happens.
		if (PreferenceManager.PlayerCash >= arrOfCost [StoreRecord.WeaponClicked]) 
		
		{
			if (StoreRecord.WeaponClicked == 2) 
			{
				StoreRecord.AK47Bought = 1;
			} 
			
			else if (StoreRecord.WeaponClicked == 3) 
			{
			
				StoreRecord.F2000Bought = 1;
			}
			
			else if (StoreRecord.WeaponClicked == 4) 
			{
				
				StoreRecord.L96A1Bought = 1;
			}
			
			else if (StoreRecord.WeaponClicked == 5) 
			{
			
				StoreRecord.M21Bought = 1;
			}
			
			PreferenceManager.PlayerCash = PreferenceManager.PlayerCash - arrOfCost [StoreRecord.WeaponClicked];
			
			// After a purchase the panel switches straight to Equip, so the gun can be equipped
			// without reselecting it.
			EquipedButton.gameObject.SetActive (false);
			EquipButton.gameObject.SetActive (true);
			BuyButton.gameObject.SetActive (false);
		}
	}

	public void EquipButtonFunc()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().OnButtonClick ();
		// Equips the gun currently shown. EquipedGun is the value every swap method compares
		// against.
		StoreRecord.EquipedGun = StoreRecord.WeaponClicked;
		
		EquipedButton.gameObject.SetActive (true);
		EquipButton.gameObject.SetActive (false);
		EquipedButton.interactable=false;
	}
	
}
