// Stand-in for the two ad services (Unity Ads, and the interstitial ads that kid.cs asks the Ads object for):
// each logs what it was asked and shows nothing.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool isSupported => true;

		public static void Initialize(string gameId, bool testMode) => Debug.Log("Unity Ads initialized: " + gameId + (testMode ? " (test mode)" : ""));
		public static void Show() => Debug.Log("Unity Ads: ad shown");
	}
}

public class InterstitialAds : UnityEngine.MonoBehaviour
{
	public virtual void showInterstitial() => UnityEngine.Debug.Log("Interstitial ad shown");
}
