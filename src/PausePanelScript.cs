/*
 * Pause panel buttons. Resume restores game time and clears the pause flag, while menu and retry
 * restore game time and load scene 0 or scene 1.
 */
using UnityEngine;

public class PausePanelScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	public void OnResumeClicked()
	{
		GameObject.Find("SoundManager").GetComponent<SoundManager>().OnButtonClick();

		gameObject.SetActive(false);
		Time.timeScale = 1;
		GC.isGamePaused = false;
	}

	public void OnMenuClicked()
	{
		GameObject.Find("SoundManager").GetComponent<SoundManager>().OnButtonClick();
		Time.timeScale = 1;
		Methods.loadScene(0);
	}

	public void OnRetryClicked()
	{
		GameObject.Find("SoundManager").GetComponent<SoundManager>().OnButtonClick();
		GameObject.Find("GPA").GetComponent<GoogleMobileAdsImplement>().ShowInterstitial();

		// The enemy kill counter lives on the EnemyScript type, not on a scene object, so it is
		// reset before reloading.
		EnemyScript.enemydie= 0;
		Time.timeScale = 1;
		Methods.loadScene(1);
	}
}
