/*
 * Map selection screen. On load it shows a label or a lock for each map, based on the unlocked
 * count in "Maps". A click loads the chosen map's scene only if that map is unlocked, and Escape
 * returns to scene 0.
 */
using UnityEngine;

public class MapchoseController : MonoBehaviour {

    [SerializeField]
    private GameObject[] MapLock;

    [SerializeField]
    private GameObject[] txtMap;
	
    void Awake()
    {
        int num = PlayerPrefs.GetInt("Maps");

        for (int i = 0; i < MapLock.Length; i++ )
        {
            // Maps holds the number of unlocked maps, so with Maps = 3 entries 0 to 2 show their
            // label and the rest show a lock.
            if(i < num)
            {
                txtMap[i].SetActive(true);
                MapLock[i].SetActive(false);
            }
            else
            {
                txtMap[i].SetActive(false);
                MapLock[i].SetActive(true);
            }
        }

		SA_Singleton<AndroidGoogleAnalytics>.Instance.SendView("Mapchose Screen");
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ClickBack();
        }
    }

	public void ClickMap(int map)
	{
		if(map <= PlayerPrefs.GetInt("Maps"))
		{
			GameManagerController.instance.SetCurrentMap(map);

			// The map number is used as the scene build index, so map 5 loads scene 5.
			Application.LoadLevel(map);


			GameManagerController.instance.PlaySoundClick();
		}

		// Logged even when a click on a locked map is ignored.
		SA_Singleton<AndroidGoogleAnalytics>.Instance.SendEvent("Button", "Click", "MapNumber");

	}

	public void ClickBack()
	{
		GameManagerController.instance.PlaySoundClick();

	    Application.LoadLevel(0);

		SA_Singleton<AndroidGoogleAnalytics>.Instance.SendEvent("Button", "Click", "BackToMenuFromMapchose");
	}
}
