using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Interstitial ads of the "GPA" object; a new one is loaded after each show.
/// </summary>
public class GoogleMobileAdsImplement : MonoBehaviour {

	public string interstitialId;
	InterstitialAd interstitial;

	void Awake ()
	{
		requestInterstitial();
	}

	void requestInterstitial ()
	{
		interstitial = new InterstitialAd(interstitialId);
		interstitial.LoadAd(new AdRequest());
	}

	public void ShowInterstitial ()
	{
		interstitial.Show();
		requestInterstitial();
	}
}
