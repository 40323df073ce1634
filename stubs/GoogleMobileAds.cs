// Stand-in for the Google Mobile Ads SDK, not the SDK itself: no ad service is reached; showing a
// loaded interstitial prints a line.
namespace GoogleMobileAds.Api
{
	public class AdRequest { }

	public class InterstitialAd
	{
		readonly string adUnitId;
		bool loaded;

		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
		public void LoadAd(AdRequest request) { loaded = true; }

		// An interstitial shows once for each load.
		public void Show()
		{
			if (!loaded) return;
			loaded = false;
			UnityEngine.Debug.Log("[interstitial ad] " + adUnitId);
		}
	}
}
