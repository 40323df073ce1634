/*
 * Mode-select panel. On start it resumes game time and maps the equipped gun number to the current
 * weapon. Classic mode goes on to the level-select panel, while timed and survival go straight to
 * the loading screen.
 */
using UnityEngine;
using UnityEngine.UI;
public class ModePanelScript : MonoBehaviour {

	public Text txtCash;

	public LoadingScript loading;
	public ClassicModePanel ClassicMode;
	public MenuScript MainMenu; 
	// Use this for initialization
	void Start () {
		Time.timeScale = 1;
		// Gun numbers 1 to 5 map in order to Pistol, Ak47, F2000, L96A1 and M21. Any other value
		// leaves both GC.currentWeapon and StoreRecord.selectedGun unchanged.
		if (StoreRecord.EquipedGun == 1) {
			GC.currentWeapon = GC.Weapon.Pistol;
			StoreRecord.selectedGun = 1;
		} else if (StoreRecord.EquipedGun == 2) {
			GC.currentWeapon = GC.Weapon.Ak47;
			StoreRecord.selectedGun = 2;
		} else if (StoreRecord.EquipedGun == 3) {
			GC.currentWeapon = GC.Weapon.F2000;
			StoreRecord.selectedGun = 3;
		} else if (StoreRecord.EquipedGun == 4) {
			GC.currentWeapon = GC.Weapon.L96A1;
			StoreRecord.selectedGun = 4;
		} else if (StoreRecord.EquipedGun == 5) {
			GC.currentWeapon = GC.Weapon.M21;
			StoreRecord.selectedGun = 5;
		} 



	}
	void Update()
	{
		txtCash.text = PreferenceManager.PlayerCash.ToString(); 
	}
	public void show()
	{
		gameObject.SetActive(true);
	} 
	public void hide()
	{
		GameObject.Find("SoundManager").GetComponent<SoundManager>().OnButtonClick();

		MainMenu.show();
		gameObject.SetActive(false);

	}

	public void OnClassicClicked()
	{
		GameObject.Find("SoundManager").GetComponent<SoundManager>().OnButtonClick();

		GC.selectedMode = GC.GameMode.Classic;
		gameObject.SetActive(false);
		ClassicMode.open();

	}

	public void OnTimeClicked()
	{
		GC.selectedMode = GC.GameMode.Timed;
		// hide() plays the click and shows the main menu before the loading screen opens.
		hide();
		loading.open();

	}

	public void OnSurvivalClicked()
	{
		GC.selectedMode = GC.GameMode.Survival;
		hide();
		loading.open();

	}
}
