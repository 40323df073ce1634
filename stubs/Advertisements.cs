// Stand-in for the Unity Ads SDK, not the SDK itself: no ad service is reached; showing an ad prints
// a line naming the placement, and a result callback is told that the ad finished.
namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public System.Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static void Show(string placementId, ShowOptions showOptions = null)
		{
			Debug.Log("[unity ad] " + placementId);
			if (showOptions != null && showOptions.resultCallback != null) showOptions.resultCallback(ShowResult.Finished);
		}
	}
}
