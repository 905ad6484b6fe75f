// Stand-in for the MoPub ad service: no ads are fetched; each call prints what the service was asked to do.
using System;

public enum MoPubAdPosition {
	TOP_LEFT
}

public static class MoPubAds {
	public const string _bannerAdUnitId = "banner";
	public const string _interstitialOnGpEndId = "gameplay-end";
	public const string _interstitialOnExit = "exit";
	public const string _interstitialOnSelectionId = "selection";

	public static void initBanner (string adUnitId, MoPubAdPosition position) { Console.WriteLine ("ad: initBanner " + adUnitId + " " + position); }
	public static void loadAd (string adUnitId) { Console.WriteLine ("ad: loadAd " + adUnitId); }
	public static void showAd (string adUnitId) { Console.WriteLine ("ad: showAd " + adUnitId); }
	public static void showBanner () { Console.WriteLine ("ad: showBanner"); }
	public static void hideBanner () { Console.WriteLine ("ad: hideBanner"); }
}
