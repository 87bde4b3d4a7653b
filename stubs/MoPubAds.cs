// Stand-in for the MoPub ad plug-in: it shows no ads. It logs each call and keeps what a real
// banner and interstitial would be doing, and it never records a remove-ads purchase (unpaid).
using System.Collections.Generic;
using UnityEngine;

public enum MoPubAdPosition { BOTTOM }

public static class MoPubAds {
	public static string _bannerAdUnitId = "banner-ad-unit";
	public static string _interstitialOnStartId = "interstitial-on-start";
	// The pref of the remove-ads purchase, the one GameConstants.DisableAds sets.
	public static string _RemoveAdPrefs = GameConstants.string_Tag_For_InApp_Remove_Ads_Preference;

	public static bool bannerVisible;
	public static string lastShownAd;

	static bool bannerReady;
	static readonly HashSet<string> loaded = new HashSet<string> ();

	public static void initBanner (string adUnitId, MoPubAdPosition position)
	{
		Debug.Log ("MoPubAds--> initBanner " + adUnitId + " at " + position);
		bannerReady = true;
	}

	public static void showBanner ()
	{
		Debug.Log ("MoPubAds--> showBanner");
		bannerVisible = bannerReady;
	}

	public static void hideBanner ()
	{
		Debug.Log ("MoPubAds--> hideBanner");
		bannerVisible = false;
	}

	public static void loadAd (string adUnitId)
	{
		Debug.Log ("MoPubAds--> loadAd " + adUnitId);
		loaded.Add (adUnitId);
	}

	// Only an ad that was loaded first is shown.
	public static void showAd (string adUnitId)
	{
		Debug.Log ("MoPubAds--> showAd " + adUnitId);
		if (loaded.Contains (adUnitId))
			lastShownAd = adUnitId;
	}
}
