// Stand-in for the MoPub ads plug-in (class MoPubAds): no network, each request is logged. The ad
// unit ids are placeholders for the ones the published game is set up with.
using UnityEngine;

public static class MoPubAds
{
	public static string _interstitialOnVideo = "interstitial-on-video";
	public static string _interstitialOnGpEndId = "interstitial-on-gameplay-end";

	public static void showBanner()
	{
		Debug.Log("MoPub banner requested");
	}

	public static void showRewardVideo(string adUnitId)
	{
		Debug.Log("MoPub reward video requested: " + adUnitId);
	}

	public static void showAd(string adUnitId)
	{
		Debug.Log("MoPub interstitial requested: " + adUnitId);
	}
}
