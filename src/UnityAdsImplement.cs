using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Video ads of the "GPA" object; a finished rewarded ad adds reward to the player's cash.
/// </summary>
public class UnityAdsImplement : MonoBehaviour {

	public int reward;

	public void showAd ()
	{
		Advertisement.Show("video");
	}

	public void ShowRewardedAd ()
	{
		ShowOptions options = new ShowOptions();
		options.resultCallback = HandleShowResult;
		Advertisement.Show("rewardedVideo", options);
	}

	void HandleShowResult (ShowResult result)
	{
		if(result == ShowResult.Finished)
			PreferenceManager.PlayerCash += reward;
	}
}
