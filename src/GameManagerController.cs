/*
 * Holds the game's shared state in one object that survives scene loads and mirrors it to
 * PlayerPrefs. On first run Awake seeds the preference keys with defaults. The first instance then
 * becomes the static instance, reads map, life cap, money, character unlocks and sound flags, and
 * marks itself DontDestroyOnLoad; later copies destroy themselves. Other controllers read and
 * change its public fields and call its Play methods. Money, the selected character and the
 * current map are saved at once, while sound toggles and in-memory unlock changes wait for
 * SaveSoundStatus or SaveCharacterStatus.
 */
using UnityEngine;

public class GameManagerController : MonoBehaviour
{
    /// <summary>
    /// Set by the first Awake to run, and every other script in the document reaches the shared
    /// state through it, so it must exist before they use it; MenuController creates one if it is
    /// missing.
    /// </summary>
    public static GameManagerController instance;
    public int currMap;
    public int maxLife;
    /// <summary>
    /// Lives left in the current level: PlayerController refills it from maxLife when a scene loads
    /// and lowers it on each death.
    /// </summary>
    public int life;
    public int gameMoney;

    /// <summary>
    /// GameoverController polls this every frame, and setting it to true brings up the game-over
    /// bar.
    /// </summary>
    public bool isLose;
    public bool isWinAll;
    public bool isPlaySound;
    public bool isPlayMusic;
    public bool isPlayVibration;
    /// <summary>
    /// One unlock flag per character, indexed like spriteCharacters and stored as SQ_&lt;index&gt;,
    /// where 1 means unlocked.
    /// </summary>
    public bool[] bCharacters;
    /// <summary>
    /// Losses counted between interstitial ads. PlayerController shows an ad when the value is 1
    /// and resets it to 0, so starting from 0 the ad comes on every second loss.
    /// </summary>
    public int countDead;

    [SerializeField]
    private Sprite[] spriteCharacters;
    public Sprite currSpriteCharacter;

    [SerializeField]
    private AudioClip audioJump;

    [SerializeField]
    private AudioClip audioWin;

    [SerializeField]
    private AudioClip audioClick;

    [SerializeField]
    private AudioClip audioDead;


    void Awake()
    {
        // The "Maps" key doubles as the first-run marker. The defaults are written only while it
        // is missing, so later launches keep saved progress; Maps = 1 leaves only map 1 unlocked.
        if(!PlayerPrefs.HasKey("Maps"))
        {
            PlayerPrefs.SetInt("Maps", 1);

            PlayerPrefs.SetInt("CurrentMap", 1);

            PlayerPrefs.SetInt("MaxLife", 3);

            PlayerPrefs.SetInt("Money", 0);

            PlayerPrefs.SetInt("OnSound", 1);
            PlayerPrefs.SetInt("OnMusic", 1);
            PlayerPrefs.SetInt("OnVibration", 1);
            PlayerPrefs.SetInt("RemoveAds", 0);
            PlayerPrefs.SetInt("ShowRate", 1);
            PlayerPrefs.SetInt("CurrCharacterIndex", 0);
            // Character 0 starts unlocked and 1 to 21 start locked. LoadCharacterStatus reads as
            // many SQ keys as there are sprites, and a missing key reads as 0, which means locked.
            PlayerPrefs.SetInt("SQ_0", 1);
            PlayerPrefs.SetInt("SQ_1", 0);
            PlayerPrefs.SetInt("SQ_2", 0);
            PlayerPrefs.SetInt("SQ_3", 0);
            PlayerPrefs.SetInt("SQ_4", 0);
            PlayerPrefs.SetInt("SQ_5", 0);
            PlayerPrefs.SetInt("SQ_6", 0);
            PlayerPrefs.SetInt("SQ_7", 0);
            PlayerPrefs.SetInt("SQ_8", 0);
            PlayerPrefs.SetInt("SQ_9", 0);
            PlayerPrefs.SetInt("SQ_10", 0);
            PlayerPrefs.SetInt("SQ_11", 0);
            PlayerPrefs.SetInt("SQ_12", 0);
            PlayerPrefs.SetInt("SQ_13", 0);
            PlayerPrefs.SetInt("SQ_14", 0);
            PlayerPrefs.SetInt("SQ_15", 0);
            PlayerPrefs.SetInt("SQ_16", 0);
            PlayerPrefs.SetInt("SQ_17", 0);
            PlayerPrefs.SetInt("SQ_18", 0);
            PlayerPrefs.SetInt("SQ_19", 0);
            PlayerPrefs.SetInt("SQ_20", 0);
            PlayerPrefs.SetInt("SQ_21", 0);
        }

        // A second copy keeps the first instance and destroys itself.
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            // Returns before any field is read or DontDestroyOnLoad is called, so the duplicate
            // never replaces the live instance's state.
            Destroy(gameObject);
            return;
        }
        // Sized from spriteCharacters, so each sprite gets exactly one unlock flag.
        LoadCharacterStatus(spriteCharacters.Length);
        
        // currMap starts at the level being played, which SetCurrentMap keeps in "CurrentMap".
        currMap = PlayerPrefs.GetInt("CurrentMap");

        maxLife = PlayerPrefs.GetInt("MaxLife");

        gameMoney = PlayerPrefs.GetInt("Money");

        // The saved index must lie inside spriteCharacters, or this lookup throws.
        SelectCharacterSprite(PlayerPrefs.GetInt("CurrCharacterIndex"));
        LoadSoundStatus();
        
        // Session flags start clear, and countDead at 0 means the first ad waits for the second
        // loss.
        isLose = false;
        isWinAll = false;
        countDead = 0;
        // Keeps this object alive across Application.LoadLevel, so later scenes can rely on
        // instance after the menu has run.
        DontDestroyOnLoad(this.gameObject);
    }

    /// <summary>
    /// Writes every flag back as 1 or 0. Changes made directly to bCharacters are lost on restart
    /// until this runs.
    /// </summary>
    public void SaveCharacterStatus()
    {
        for(int i = 0; i < bCharacters.Length; i++)
        {
            string name = "SQ_" + i.ToString();

            if (bCharacters[i])
            {
                PlayerPrefs.SetInt(name, 1);
            }
            else
            {
                PlayerPrefs.SetInt(name, 0);
            }
        }
    }

    /// <summary>
    /// Rebuilds the array from scratch, which discards unsaved in-memory unlocks. Only a stored
    /// value of exactly 1 counts as unlocked.
    /// </summary>
    void LoadCharacterStatus(int length)
    {
        bCharacters = new bool[length];


        for (int i = 0; i < bCharacters.Length; i++ )
        {
            string name = "SQ_" + i.ToString();

            if(PlayerPrefs.GetInt(name) == 1)
            {
                bCharacters[i] = true;
            }
            else
            {
                bCharacters[i] = false;
            }
        }
    }

    /// <summary>
    /// Throws for an index outside bCharacters.
    /// </summary>
    public bool GetCharacterStatus(int index)
    {
        return bCharacters[index];
    }

    /// <summary>
    /// PlayerController applies this sprite in its next Awake, and the index is saved immediately
    /// so it survives a restart.
    /// </summary>
    public void SelectCharacterSprite(int index)
    {
        currSpriteCharacter = spriteCharacters[index];
        PlayerPrefs.SetInt("CurrCharacterIndex", index);
    }

    /// <summary>
    /// Called before a level is loaded, from the map chooser and from a win, so Menu's Play resumes
    /// at this map.
    /// </summary>
    public void SetCurrentMap(int map)
    {
        currMap = map;

        PlayerPrefs.SetInt("CurrentMap", map);
    }
    
    /// <summary>
    /// Only a stored 1 turns a flag on; any other value, including a missing key, turns it off.
    /// </summary>
    void LoadSoundStatus()
    {
        if (PlayerPrefs.GetInt("OnSound") == 1)
        {
            isPlaySound = true;
        }
        else
        {
            isPlaySound = false;
        }

        if(PlayerPrefs.GetInt("OnMusic") == 1)
        {
            isPlayMusic = true;
        }
        else
        {
            isPlayMusic = false;
        }

        if (PlayerPrefs.GetInt("OnVibration") == 1)
        {
            isPlayVibration = true;
        }
        else
        {
            isPlayVibration = false;
        }
    }

    /// <summary>
    /// The three toggles change memory only. SettingController persists them through
    /// SaveSoundStatus when its screen is left.
    /// </summary>
    public void OnOffSound()
    {
        isPlaySound = !isPlaySound;
    }

    public void OnOffMusic()
    {
        isPlayMusic = !isPlayMusic;
    }

    public void OnOffVibration()
    {
        isPlayVibration = !isPlayVibration;
    }

    /// <summary>
    /// Inverse of LoadSoundStatus: writes 1 for on and 0 for off.
    /// </summary>
    public void SaveSoundStatus()
    {
        if (isPlaySound)
        {
            PlayerPrefs.SetInt("OnSound", 1);
        }
        else
        {
            PlayerPrefs.SetInt("OnSound", 0);
        }

        if (isPlayMusic)
        {
            PlayerPrefs.SetInt("OnMusic", 1);
        }
        else
        {
            PlayerPrefs.SetInt("OnMusic", 0);
        }

        if (isPlayVibration)
        {
            PlayerPrefs.SetInt("OnVibration", 1);
        }
        else
        {
            PlayerPrefs.SetInt("OnVibration", 0);
        }
    }

    /// <summary>
    /// Each Play method swaps the clip on the one audio source, so a new sound cuts off the one
    /// still playing. All of them stay silent while isPlaySound is false.
    /// </summary>
    public void PlaySoundJump()
    {
        if (!isPlaySound)
            return;

        audio.clip = audioJump;

        audio.Play();
    }

    public void PlaySoundDead()
    {
        if (!isPlaySound)
            return;

        audio.clip = audioDead;

        audio.Play();
    }

    public void PlaySoundWin()
    {
        if (!isPlaySound)
            return;
        audio.clip = audioWin;

        audio.Play();
    }

    public void PlaySoundClick()
    {
        if (!isPlaySound)
            return;


        audio.clip = audioClick;

        audio.Play();
    }

    public void PlayVibration()
    {
        if (!isPlayVibration)
            return;

        Handheld.Vibrate();
    }

    /// <summary>
    /// Adds to the balance and saves it at once; a negative amount subtracts.
    /// </summary>
    public void addDaimond(int add)
    {
        gameMoney += add;
        SaveGameMoney();
    }

    public void SaveGameMoney()
    {
        PlayerPrefs.SetInt("Money", gameMoney);
    }

	/// <summary>
	/// Writes SQ_1 to SQ_21 and reloads bCharacters from them; SQ_0 is left as is.
	/// </summary>
	public void OpenAllCharacter() {
    	PlayerPrefs.SetInt("SQ_1", 1);
    	PlayerPrefs.SetInt("SQ_2", 1);
    	PlayerPrefs.SetInt("SQ_3", 1);
    	PlayerPrefs.SetInt("SQ_4", 1);
    	PlayerPrefs.SetInt("SQ_5", 1);
    	PlayerPrefs.SetInt("SQ_6", 1);
    	PlayerPrefs.SetInt("SQ_7", 1);
    	PlayerPrefs.SetInt("SQ_8", 1);
    	PlayerPrefs.SetInt("SQ_9", 1);
    	PlayerPrefs.SetInt("SQ_10", 1);
    	PlayerPrefs.SetInt("SQ_11", 1);
    	PlayerPrefs.SetInt("SQ_12", 1);
    	PlayerPrefs.SetInt("SQ_13", 1);
    	PlayerPrefs.SetInt("SQ_14", 1);
    	PlayerPrefs.SetInt("SQ_15", 1);
    	PlayerPrefs.SetInt("SQ_16", 1);
    	PlayerPrefs.SetInt("SQ_17", 1);
    	PlayerPrefs.SetInt("SQ_18", 1);
    	PlayerPrefs.SetInt("SQ_19", 1);
    	PlayerPrefs.SetInt("SQ_20", 1);
    	PlayerPrefs.SetInt("SQ_21", 1);
    	LoadCharacterStatus(spriteCharacters.Length);
    }
}
