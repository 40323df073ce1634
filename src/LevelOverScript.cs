/*
 * Level-failed panel. Each time it is enabled, it requests a video ad and plays the fail sound,
 * and its buttons restart the gameplay scene or go back to the menu.
 */
using UnityEngine;




public class LevelOverScript : MonoBehaviour {
	void Start ()
	{
	}

	public void show(bool flag)
	{
		gameObject. SetActive(flag);
	}
	void OnEnable()
	{
		GameObject.Find("GPA").GetComponent<UnityAdsImplement>().showAd();
		GameObject. Find("SoundManager").GetComponent<SoundManager>().LevelFail();

	}

	public void OnNextClicked()
	{

	}
	public void OnRetryClicked()
	{
		GameObject.Find("SoundManager").GetComponent<SoundManager>().OnButtonClick();
		GameObject.Find("GPA").GetComponent<GoogleMobileAdsImplement>().ShowInterstitial();
		EnemyScript.enemydie= 0;
		// Time scale is global and carries across scene loads, so it is restored before the scene
		// is reloaded.
		Time.timeScale = 1;
		Methods.loadScene(1);
	}

	public void OnMenuClicked()
	{
		GameObject.Find("SoundManager").GetComponent<SoundManager>().OnButtonClick();
		EnemyScript.enemydie= 0;
		Time.timeScale = 1;
		Methods.loadScene(0);
	}
}
