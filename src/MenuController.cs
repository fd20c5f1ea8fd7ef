/*
 * Main menu. Awake starts analytics tracking and the coin shop and creates the game manager if
 * none is alive yet, and Start then shows a banner ad. Each navigation button plays a click, loads
 * its scene, removes the banner and logs an event. Play resumes at the saved current map, whose
 * number is also its scene index.
 */
using UnityEngine;

public class MenuController : MonoBehaviour {
	
	private string url = "market://details?id=com.Dalsavo.Geometry.Dash.SquareJump";

    public GameObject gamemanager;

    void Awake()
    {
		SA_Singleton<AndroidGoogleAnalytics>.Instance.StartTracking();

        CoinShopController.init();

        // This is needed only on the first visit. On later visits the persistent instance already
        // exists, and a new copy would destroy itself in its own Awake.
        if(GameManagerController.instance == null)
        {
            Instantiate(gamemanager);
        }
    }

	[SerializeField]
	private AdsController ads;

	void Start()
	{
		SA_Singleton<AndroidGoogleAnalytics>.Instance.SendView("Menu Screen");

		showAds();
	}



	void Update()
	{
	    if (Input.GetKeyDown(KeyCode.Escape))
		{
	        Application.Quit();
	    }
	}

    void showAds()
    {
        ads.ShowBanner();
    }
    
    public void LoadLevelMapchose()
    {
        // Depends on the instance that Awake above guarantees.
        GameManagerController.instance.PlaySoundClick();

        Application.LoadLevel("MapChose");

        ads.DestroyBanner();
        
		SA_Singleton<AndroidGoogleAnalytics>.Instance.SendEvent("Button", "Click", "Map chose");
    }

    public void LoadLevelSetting()
    {
        GameManagerController.instance.PlaySoundClick();

        Application.LoadLevel("Setting");
        
		if (ads != null) ads.DestroyBanner();

		SA_Singleton<AndroidGoogleAnalytics>.Instance.SendEvent("Button", "Click", "Setting");
    }

    public void LoadLevelShop()
    {
        GameManagerController.instance.PlaySoundClick();


        Application.LoadLevel("Shop");

		if (ads != null) ads.DestroyBanner();
		
		SA_Singleton<AndroidGoogleAnalytics>.Instance.SendEvent("Button", "Click", "Shop");
    }

    public void Rate()
    {
        Application.OpenURL(url);
    }

    public void Play()
    {
        // CurrentMap is used directly as a scene index. Unlike the other buttons, Play plays no
        // click sound.
        Application.LoadLevel(PlayerPrefs.GetInt("CurrentMap"));

		if (ads != null) ads.DestroyBanner();
    }
    
}
