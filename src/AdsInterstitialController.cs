/*
 * Preloads an AdMob interstitial when ads are not removed. Readiness is tracked through the loaded
 * and opened events, so showInter only shows an ad that has loaded and not yet opened.
 */
using UnityEngine;

public class AdsInterstitialController : MonoBehaviour {
	
	bool  IsInterstisialsAdReady;
	
	string interID = "YOUR_ADMOB_INTERSTITIAL_ID";
	
	void  Awake(){
		if(PlayerPrefs.GetInt("RemoveAds") == 0){
			AndroidAdMobController.Instance.SetInterstisialsUnitID(interID);
			
			AndroidAdMobController.Instance.OnInterstitialLoaded += OnInterstisialsLoaded;
			AndroidAdMobController.Instance.OnInterstitialOpened += OnInterstisialsOpen;
			AndroidAdMobController.Instance.StartInterstitialAd();
			AndroidAdMobController.Instance.LoadInterstitialAd();
		}

	}
	
	void  OnDestroy(){
		// Removing a handler that was never added does nothing in C#, so this also works when
		// Awake skipped subscribing.
		AndroidAdMobController.Instance.OnInterstitialLoaded -= OnInterstisialsLoaded;
		AndroidAdMobController.Instance.OnInterstitialOpened -= OnInterstisialsOpen;
	}
	
	void  OnInterstisialsLoaded(){
		IsInterstisialsAdReady = true;
	}
	
	void  OnInterstisialsOpen(){
		IsInterstisialsAdReady = false;
	}

	public void showInter(){
		if(IsInterstisialsAdReady && PlayerPrefs.GetInt("RemoveAds") == 0){
			AndroidAdMobController.Instance.ShowInterstitialAd();
		}
	}
}
