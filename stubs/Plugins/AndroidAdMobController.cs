// Stand-in for the Android plugin's AdMob bridge: ads are not rebuilt. A created banner counts as
// loaded; showing and destroying write a log line, and the interstitial raises its events at once.
using System;
using UnityEngine;

public class GoogleMobileAdBanner
{
	public int id;
	public bool IsLoaded = true;

	public void Show()
	{
		Debug.Log("AdMob: banner " + id + " shown");
	}
}

public class AndroidAdMobController : SA_Singleton<AndroidAdMobController>
{
	int lastBannerId;

	public event Action OnInterstitialLoaded;
	public event Action OnInterstitialOpened;

	public void Init(string bannerID) { }

	public GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size)
	{
		return new GoogleMobileAdBanner { id = ++lastBannerId };
	}

	public void DestroyBanner(int id)
	{
		Debug.Log("AdMob: banner " + id + " destroyed");
	}

	public void SetInterstisialsUnitID(string id) { }

	public void StartInterstitialAd() { }

	public void LoadInterstitialAd()
	{
		if (OnInterstitialLoaded != null) OnInterstitialLoaded();
	}

	public void ShowInterstitialAd()
	{
		Debug.Log("AdMob: interstitial shown");
		if (OnInterstitialOpened != null) OnInterstitialOpened();
	}
}
