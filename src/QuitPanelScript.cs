/*
 * Quit confirmation panel. Yes quits the application, close shows an interstitial and returns to
 * the main menu, and three buttons open other games' store pages in the browser.
 */
using UnityEngine;

public class QuitPanelScript : MonoBehaviour {

	public MenuScript MainMenu; 
	// Use this for initialization
	void Start () {

	}

	public void open()
	{
		gameObject.SetActive(true);
	}

	public void OnYesClicked()
	{
		// Quits without the click sound that close plays.
		Application.Quit();

	}

	public void close()
	{
		GameObject.Find("SoundManager").GetComponent<SoundManager>().OnButtonClick();

		GameObject.Find("GPA").GetComponent<GoogleMobileAdsImplement>().ShowInterstitial();
		MainMenu.show();
		gameObject.SetActive(false);

	}
	public void OnHotGameOneClicked()
	{
	}

	public void OnHotGameTwoClicked()
	{
	}
	public void OnHotGameThreeClicked()
	{
	}
	public void game1()
	{
		// Each of these opens a fixed store page through the system's URL handler.
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.evdelia.real.football.pro.soccer.free2017");

	}
	public void game2()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.evdelia.attack.jail.escape.survival.mission.dim.light");

	}
	public void game3()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.evdelia.Army.gun.Shooter.Sniper.survival.agent.mission");

	}
}
