using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Main menu that shows cash and XP and opens the mode, store and settings panels.
/// </summary>
public class MenuScript : MonoBehaviour {

	public Text txtCash;
	public Text txtXP;
	public StoreScript store;
	public SettingsScript settings;
	public QuitPanelScript quit;
	public ModePanelScript mode;


	// Use this for initialization
	void Start () {

		GC.isGamePaused = false;

	}


	/// <summary>
	/// Cash and XP are copied every frame, so changes made on other panels show without a refresh.
	/// </summary>
	void Update()
	{
	 	// In the editor only, holding the D key deletes all saved PlayerPrefs, including cash and
	 	// unlocked levels.
#if UNITY_EDITOR
	 	if(Input.GetKey(KeyCode.D))
		{
			PlayerPrefs.DeleteAll();
			Debug.Log("deleted");
		}
#endif
		updateXpAndCash();
	}

	void hide()
	{
		gameObject.SetActive(false);
	}

	public void show()
	{
		gameObject.SetActive(true);
	}

	public void updateXpAndCash()
	{
		
		txtCash.text = PreferenceManager.PlayerCash.ToString();
		txtXP.text = PreferenceManager.PlayerXp.ToString(); 
	}

	public void OnExitClicked()
	{
		GameObject.Find("SoundManager").GetComponent<SoundManager>().OnButtonClick();
		Application.Quit();
	}

	public void OnShareClicked()
	{

	}

	public void OnSpinClicked()
	{

	}

	public void OnWatchVideoClicked()
	{

	}

	public void OnNextClicked()
	{
		GameObject.Find("SoundManager").GetComponent<SoundManager>().OnButtonClick();
		GameObject.Find("GPA").GetComponent<GoogleMobileAdsImplement>().ShowInterstitial();
		mode.show();
		hide();
	}

	public void OnStoreClicked()
	{
		GameObject.Find("SoundManager").GetComponent<SoundManager>().OnButtonClick();
		GameObject.Find("GPA").GetComponent<GoogleMobileAdsImplement>().ShowInterstitial();
		store.open();
		hide();
	}

	public void OnRateUsClicked()
	{
		GameObject.Find("SoundManager").GetComponent<SoundManager>().OnButtonClick();

		Application.OpenURL("https://play.google.com/store/apps/details?id=com.zenririx.igi.commando.mission.city.sniper.war");
	}

	public void OnMoreGamesClicked()
	{
		GameObject.Find("SoundManager").GetComponent<SoundManager>().OnButtonClick();

		Application.OpenURL("https://play.google.com/store/apps/dev?id=YOUR_DEVELOPER_ID");
	}

	public void OnSettingsClicked()
	{
		GameObject.Find("SoundManager").GetComponent<SoundManager>().OnButtonClick();
		GameObject.Find("GPA").GetComponent<GoogleMobileAdsImplement>().ShowInterstitial();
		settings.open();
		hide();
	}
}
