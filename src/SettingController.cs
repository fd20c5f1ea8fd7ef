/*
 * Settings screen for sound, music and vibration. Awake shows each toggle's current state from
 * GameManagerController. Each click flips the flag in memory and swaps its icon, and ClickBack,
 * also reached with Escape, saves all three to PlayerPrefs before returning to the menu. Until
 * ClickBack runs, changes last only for the session.
 */
using UnityEngine;

public class SettingController : MonoBehaviour {

    [SerializeField]
    private UnityEngine.UI.Image sound;

    [SerializeField]
    private UnityEngine.UI.Image music;

    [SerializeField]
    private UnityEngine.UI.Image vibra;

    /// <summary>
    /// In each sprite array, index 0 is the on icon and index 1 is the off icon, and both must be
    /// assigned.
    /// </summary>
    [SerializeField]
    private Sprite[] spriteSound;

    [SerializeField]
    private Sprite[] spriteMusic;

    [SerializeField]
    private Sprite[] spriteVibra;

    /// <summary>
    /// Reads the persistent instance, so the menu must have created it before this scene loads.
    /// </summary>
    void Awake()
    {
        if (GameManagerController.instance.isPlaySound)
        {
            sound.sprite = spriteSound[0];
        }
        else
        {
            sound.sprite = spriteSound[1];
        }

        if(GameManagerController.instance.isPlayMusic)
        {
            music.sprite = spriteMusic[0];
        }
        else
        {
            music.sprite = spriteMusic[1];
        }

        if(GameManagerController.instance.isPlayVibration)
        {
            vibra.sprite = spriteVibra[0];
        }
        else
        {
            vibra.sprite = spriteVibra[1];
        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ClickBack();
        }
    }

    /// <summary>
    /// The flag is read back after the toggle, so the icon always matches GameManagerController's
    /// state.
    /// </summary>
    public void ClickSound()
    {
        GameManagerController.instance.OnOffSound();

        if (GameManagerController.instance.isPlaySound)
        {
            sound.sprite = spriteSound[0];
        }
        else
        {
            sound.sprite = spriteSound[1];
        }
    }

    /// <summary>
    /// Same pattern as ClickSound, applied to the music flag.
    /// </summary>
    public void ClickMusic()
    {
        GameManagerController.instance.OnOffMusic();

        if (GameManagerController.instance.isPlayMusic)
        {
            music.sprite = spriteMusic[0];
        }
        else
        {
            music.sprite = spriteMusic[1];
        }
    }

    /// <summary>
    /// Same pattern as ClickSound, applied to the vibration flag.
    /// </summary>
    public void ClickVibration()
    {
        GameManagerController.instance.OnOffVibration();

        if (GameManagerController.instance.isPlayVibration)
        {
            vibra.sprite = spriteVibra[0];
        }
        else
        {
            vibra.sprite = spriteVibra[1];
        }
    }

    public void ClickBack()
    {
        // This is the only place on this screen where the toggles reach PlayerPrefs.
        GameManagerController.instance.SaveSoundStatus();

        Application.LoadLevel("Menu");
    

		SA_Singleton<AndroidGoogleAnalytics>.Instance.SendEvent("Button", "Click", "BackToMenuFromSetting");

    }
}
