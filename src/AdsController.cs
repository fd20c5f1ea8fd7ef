/*
 * Sets up an AdMob banner at the top center on Start. ShowBanner only shows it once it has loaded,
 * on scene index 0, and while ads are not removed.
 */
using UnityEngine;

public class AdsController : MonoBehaviour {

	GoogleMobileAdBanner banner;
	string bannerID = "YOUR_ADMOB_BANNER_ID";
	
	// Use this for initialization
	void Start () {
		AndroidAdMobController.Instance.Init(bannerID);
		CreateBanner();
	}


	void CreateBanner() {
		banner = AndroidAdMobController.Instance.CreateAdBanner(TextAnchor.UpperCenter, GADBannerSize.BANNER);
	} 

	public void ShowBanner(){
		if(banner != null){
			if(banner.IsLoaded){
				if(Application.loadedLevel == 0 && PlayerPrefs.GetInt("RemoveAds") == 0)
				banner.Show();
			}
		}
	} 

	public void DestroyBanner(){
		if(banner != null){
			AndroidAdMobController.Instance.DestroyBanner(banner.id);
			// Clearing the field makes later ShowBanner and DestroyBanner calls do nothing.
			banner = null;
		}
	}


}
