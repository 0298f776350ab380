// Plain stand-in of the ad service (MoPub): no ads are fetched or shown; each call prints
// "[ads] <call> <id>" so a run shows what the game asked for.
using System;

public enum MoPubAdPosition
{
	kMoPubAdPositionBottomCenter
}

public static class MoPubAds
{
	public static string _bannerAdUnitId = "banner";
	public static string _interstitialOnGpEndId = "interstitialOnGpEnd";
	public static string _interstitialOnSelectionId = "interstitialOnSelection";
	public static string _interstitialOnExit = "interstitialOnExit";

	public static void initBanner(string adUnitId, MoPubAdPosition position) { Console.WriteLine("[ads] initBanner " + adUnitId); }
	public static void showBanner() { Console.WriteLine("[ads] showBanner"); }
	public static void hideBanner() { Console.WriteLine("[ads] hideBanner"); }
	public static void loadAd(string adUnitId) { Console.WriteLine("[ads] loadAd " + adUnitId); }
	public static void showAd(string adUnitId) { Console.WriteLine("[ads] showAd " + adUnitId); }
}
