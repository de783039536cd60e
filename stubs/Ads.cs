// Stand-ins for the ad plug-ins (the ads manager and the app tracker), not the real ones: they show
// no ads, and each request prints one line saying what was asked.
using System;

public class AdsManager {
	static AdsManager shared;
	public string admobBannerID;
	public bool showBannerAtTop;
	public string admobIntertitialID;
	public string HeyzapPublisherID;
	public string UnityAdsId;

	public static AdsManager SharedObject() { return shared ?? (shared = new AdsManager()); }
	static void Ask(string what) { Console.WriteLine("ad: " + what); }
	public void Initialize() {
		Ask("Initialize banner " + admobBannerID + (showBannerAtTop ? " at top" : " at bottom") + ", interstitial " + admobIntertitialID
			+ ", Heyzap " + HeyzapPublisherID + ", Unity Ads " + UnityAdsId);
	}
	public void ShowAdmobInterstitial() { Ask("ShowAdmobInterstitial"); }
	public void ShowBanner() { Ask("ShowBanner"); }
	public void HideBanner() { Ask("HideBanner"); }
	public void ShowLeadboltVideoAd() { Ask("ShowLeadboltVideoAd"); }
	public void ShowUnityADS() { Ask("ShowUnityADS"); }
	public void ShowHeyzapInterstitial() { Ask("ShowHeyzapInterstitial"); }
}

public static class AppTrackerAndroid {
	public static void loadModuleToCache(string module) { Console.WriteLine("ad: loadModuleToCache " + module); }
}
