/*
 * Shows the game-over bar when the shared state reports a loss. Update freezes time, turns on the
 * backdrop, switches the animator to "Down" once and may offer a rating dialog. Each button
 * restores normal time scale before loading Menu, Shop or the same level, and logs an analytics
 * event.
 */
using UnityEngine;

public class GameoverController : MonoBehaviour {

    private string rateText = "If you enjoy Square Jump, please take a moment to rate it. Thanks for your support!";
    private string rateUrl = "market://details?id=com.Dalsavo.Geometry.Dash.SquareJump";

    [SerializeField]
    private GameObject black;

    private Animator anim;

	void Awake()
	{
		anim = GetComponent<Animator>();
	}

	void Update()
	{
		if (GameManagerController.instance.isLose)
		{
			// The "Down" bool makes this block run once even though isLose stays true on every
			// later frame.
			if (!anim.GetBool("Down"))
			{
                Time.timeScale = 0;

				black.SetActive(true);

				anim.SetBool("Down", true);
			
				anim.SetBool("Up", false);

				// The rating prompt keeps coming back until the player rates or declines, and
				// appears only in scenes from build index 2 on.
				if(PlayerPrefs.GetInt("ShowRate") == 1)
                {
					if (Application.loadedLevel >= 2)
					{
                        RateDialogPopUp();
					}

				
				}
			}
		}
	}

	public void BackToHome()
	{
        // Time was frozen at 0 on loss, and timeScale carries across scene loads, so it is reset
        // before loading.
        Time.timeScale = 1;

        Application.LoadLevel("Menu");

		SA_Singleton<AndroidGoogleAnalytics>.Instance.SendEvent("Button", "Click", "Home on GameOver Bar");
    }

    public void LoadLevelShop()
    {
        Time.timeScale = 1;

        Application.LoadLevel("Shop");

		SA_Singleton<AndroidGoogleAnalytics>.Instance.SendEvent("Button", "Click", "Shop on GameOver Bar");
    }

	public void Replay()
	{
        Time.timeScale = 1;

        Application.LoadLevel(Application.loadedLevel);

		SA_Singleton<AndroidGoogleAnalytics>.Instance.SendEvent("Button", "Click", "Replay on GameOver Bar");
	}

    void RateDialogPopUp()
    {
        // The close handler decides whether the prompt may appear on a later loss.
        AndroidRateUsPopUp rate = AndroidRateUsPopUp.Create("Rate Us", rateText, rateUrl);
        rate.ActionComplete += OnRatePopUpClose;
    }

    void OnRatePopUpClose(AndroidDialogResult result)
    {
        switch (result)
        {
            case AndroidDialogResult.RATED:
                 PlayerPrefs.SetInt("ShowRate", 0);
                break;
            // Remind leaves ShowRate at 1, so the dialog returns after a later loss.
            case AndroidDialogResult.REMIND:
                break;
            case AndroidDialogResult.DECLINED:
                PlayerPrefs.SetInt("ShowRate", 0);
                break;
        }
    }

}
