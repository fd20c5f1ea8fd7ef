/*
 * Pause bar. ActiveThis freezes time and shows the bar and backdrop unless the resume countdown is
 * running. Escape hides the bar and hands over to the countdown controller, and DeActiveThis hides
 * the bar without restoring time scale. Home and Restart reset time scale before loading.
 */
using UnityEngine;

public class PauseController : MonoBehaviour {

    [SerializeField]
    private CountDownResumeController countDown;
	
    public GameObject black;

	public void ActiveThis()
	{
		// Pausing is ignored while the countdown is active, and in that case no analytics event is
		// sent.
		if (countDown.gameObject.activeInHierarchy)
		{
			return;
		}
		else
		{
			if (!this.gameObject.activeInHierarchy)
			{
				GameManagerController.instance.PlaySoundClick();

                black.SetActive(true);
				this.gameObject.SetActive(true);

				Time.timeScale = 0;
			}
		}

		SA_Singleton<AndroidGoogleAnalytics>.Instance.SendEvent("Button", "Click", "Pause");
	}

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Update runs only while the bar is active, so here Escape means resume.
            DeActiveThis();
            countDown.ActiveThis();
        }
    }

	public void DeActiveThis()
	{
        black.SetActive(false);


        this.gameObject.SetActive(false);

		SA_Singleton<AndroidGoogleAnalytics>.Instance.SendEvent("Button", "Click", "Resume in Pause Bar");
	}

	public void BackToHome()
	{
		// The pause left time scale at 0, so it is reset before loading.
		Time.timeScale = 1;

        Application.LoadLevel(0);

		SA_Singleton<AndroidGoogleAnalytics>.Instance.SendEvent("Button", "Click", "Home in Pause Bar");
    }

	public void ReStart()
	{
		Time.timeScale = 1;

        Application.LoadLevel(Application.loadedLevel);

		SA_Singleton<AndroidGoogleAnalytics>.Instance.SendEvent("Button", "Click", "Replay in Pause Bar");
    }
}
