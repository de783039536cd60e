/*
 * Sets the shared ads manager's IDs and top-banner option in Awake before calling Initialize.
 * Start then shows an interstitial and a banner and caches a video module two seconds later. The
 * public methods show video or Unity ads when called.
 */
using UnityEngine;

public class ADSintializer:MonoBehaviour  {
	public static bool check;
	// Use this for initialization
		
	void Awake () {
		AdsManager Ads = AdsManager.SharedObject ();
		Ads.admobBannerID = "ADMOB_BANNER_ID";
		Ads.showBannerAtTop = true;
		Ads.admobIntertitialID = "ADMOB_INTERSTITIAL_ID";
		Ads.HeyzapPublisherID = "HEYZAP_PUBLISHER_ID";
		Ads.UnityAdsId = "UNITY_ADS_ID";
		Ads.Initialize ();
	}
	void Start()
	{
		AdsManager.SharedObject().ShowAdmobInterstitial();
		AdsManager.SharedObject().ShowBanner();
		
		  Debug.Log("admob banner");
		Invoke("CachevideoAd",2f);
	}
	 
	void Update () {
	}
	
	
	
	public void videoAd()
	{
		AdsManager.SharedObject().ShowLeadboltVideoAd();
	}
	
	void CachevideoAd()
	{
		AppTrackerAndroid.loadModuleToCache("video");
	}
	
	public void callUnityAds()
	{
		AdsManager.SharedObject().ShowUnityADS();
		
	}
}
