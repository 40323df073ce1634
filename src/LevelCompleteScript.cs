using UnityEngine;
using UnityEngine.UI;
public class LevelCompleteScript : MonoBehaviour {

	public System.Action OnNext;

	void playSoundAndAd ()
	{
		GameObject.Find("SoundManager").GetComponent<SoundManager>().LevelComplete();
		GameObject.Find("GPA").GetComponent<UnityAdsImplement>().showAd();
	}

	/// <summary>
	/// Unlocks the next level only when the finished level is the highest one opened, so replaying
	/// an older level unlocks nothing. The sound and the ad come with every completion, not only the
	/// first one in the scene.
	/// </summary>
	void OnEnable()
	{
		playSoundAndAd();
		if(PreferenceManager.SelectedLevel == PreferenceManager.totalLevels)
			Debug.Log("Congratulations!! all missions and their levels are completed !!"); 
		else if(PreferenceManager.SelectedLevel <  PreferenceManager.totalLevels &&
			PreferenceManager.SelectedLevel == PreferenceManager.OpenedLevel )
			PreferenceManager.OpenedLevel ++;
	}

	public void show(bool flag)
	{
		gameObject.SetActive(flag);
	}

	/// <summary>
	/// The enemy kill count is cleared before the next level starts, so the count does not carry
	/// over.
	/// </summary>
	public void OnNextClicked()
	{
		GameObject.Find("SoundManager").GetComponent<SoundManager>().OnButtonClick();
		EnemyScript.enemydie = 0;
		PreferenceManager.SelectedLevel ++;

		if (OnNext != null)
			OnNext ();
		
		show (false);
	}

	public void OnRetryClicked()
	{
		GameObject.Find("SoundManager").GetComponent<SoundManager>().OnButtonClick();

		EnemyScript.enemydie = 0;
		Methods.loadScene(1);
	}

	public void OnMenuClicked()
	{
		GameObject.Find("GPA").GetComponent<GoogleMobileAdsImplement>().ShowInterstitial();
		EnemyScript.enemydie = 0;
		Methods.loadScene(0);
	}

}
