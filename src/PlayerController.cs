/*
 * Moves the player square along two lanes. It runs right on the top lane, and after passing the
 * right screen edge it is placed on the bottom lane and runs left; leaving the left edge on the
 * bottom lane wins the level. Update integrates velocity and vertical acceleration by hand, clamps
 * to each lane's floor, starts a jump on a tap while grounded and spins the sprite in the air. A
 * "Barrier" trigger calls Dead, which spends lives through GameManagerController and then respawns
 * at the start of the current lane by re-running OnEnable.
 */
using UnityEngine;
using System.Collections;

public class PlayerController : MonoBehaviour {

    private Transform thisTransform;
    
    [SerializeField]
    private float fVelocityX;
    private Vector3 v;									// Current Speed
    
    [SerializeField]
    private float fAcelerationY;
    private Vector3 a;									// Aceleration

    /// <summary>
    /// Air spin in degrees per second, chosen in Awake from the scene index.
    /// </summary>
    private float fRotationSpeed;
    
	/// <summary>
	/// Spin limit in degrees: once the accumulated angle passes it, the square is drawn upright.
	/// </summary>
	[SerializeField]
	private int angleRotate;
    /// <summary>
    /// Accumulated air-spin angle; reset to 0 on landing and in OnEnable.
    /// </summary>
    private float fTargetRotation;

    /// <summary>
    /// True while on a lane's floor, and jumps are accepted only then.
    /// </summary>
    public bool bLanded;
    private SpriteRenderer thisSpriteRenderer;

    private bool bIsDead;
    private bool bIsWin;
    /// <summary>
    /// Half the camera's visible width in world units, used as the screen-edge x; for example, size
    /// 5 and aspect 1.6 give 8.
    /// </summary>
    private float fPosXRight;

    /// <summary>
    /// True on the top lane and false on the bottom. OnEnable does not reset it, so a respawn stays
    /// on the lane where the square died.
    /// </summary>
    private bool bIsAbove;

    [SerializeField]
    private float fMaxV;

    [SerializeField]
    private float fPosYOnLand;

    [SerializeField]
    private float fPosYLandBot;

    [SerializeField]
    private GameObject effectJump;

    [SerializeField]
    private GameObject child;

    [SerializeField]
    private float fPosEffectLandTop;

    [SerializeField]
    private float fPosEffectLandBot;

    [SerializeField]
    private GameObject LandTop;
    [SerializeField]
    private GameObject LandBot;

    [SerializeField]
    private GameObject[] prefabsBigBarrier;
    GameObject bigBarrier;

    [SerializeField]
    private AdsInterstitialController adsInter;

    Color colorTop;

    Color colorBot;

    private bool bIsCollide;

    /// <summary>
    /// While set and airborne, the spin rate is tripled; cleared on landing and in OnEnable.
    /// </summary>
    public bool bIsTele;

    /// <summary>
    /// Reward paid only the first time a level is cleared.
    /// </summary>
    private int addDaimond = 10;
	
    void Awake()
    {
        thisSpriteRenderer = GetComponent<SpriteRenderer>();
        thisTransform = transform;

        fPosXRight = Camera.main.orthographicSize * Camera.main.aspect;
        bIsAbove = true;

        // Each scene load starts with a full set of lives and clears the lose and win flags.
        GameManagerController.instance.life = GameManagerController.instance.maxLife;

        GameManagerController.instance.isLose = false;
        GameManagerController.instance.isWinAll = false;

        // Difficulty follows the scene index: up to 15 spins at 540 and moves at 3, 16 to 25 at
        // 750 and 5, and later scenes at 750 and 8. This replaces the inspector value of
        // fVelocityX.
        if (Application.loadedLevel <= 15)
        {
            fRotationSpeed = 540;
            fVelocityX = 3;
        }
        else if (Application.loadedLevel <= 25)
        {
            fRotationSpeed = 750;
            fVelocityX = 5;
        }
        else
        {
            fRotationSpeed = 750;
            fVelocityX = 8;
        }

        gameObject.GetComponent<SpriteRenderer>().sprite = GameManagerController.instance.currSpriteCharacter;
    }

    /// <summary>
    /// Resets the run state. The respawn coroutines also call it directly, so every step here has
    /// to be safe to repeat.
    /// </summary>
    void OnEnable()
    {
        bLanded = true;
        fTargetRotation = 0;

        thisSpriteRenderer.enabled = true;

        bIsDead = false;
        bIsWin = false;

        bIsTele = false;

        bIsCollide = false;

        child.SetActive(false);

        // Motion starts rightward. On the bottom lane, the floor clamp in Update switches it to
        // leftward once y reaches fPosYLandBot.
        v = new Vector3(fVelocityX, 0, 0);
        a = new Vector3(0, fAcelerationY, 0);

        thisTransform.eulerAngles = new Vector3(0, 0, 0);


        //=========================color override		
		colorTop = LandTop.GetComponent<SpriteRenderer>().color;
		colorBot = LandBot.GetComponent<SpriteRenderer>().color;
		
        Color color;
		
        // The lane colors are re-read from the lane sprites each time, and the square, its child
        // and the jump effect take the color of the current lane.
        if(bIsAbove)
        {
            SpriteRenderer childSprite = child.GetComponent<SpriteRenderer>();

		    color = colorTop;
            thisSpriteRenderer.color = color;
            childSprite.color = color;

            effectJump.GetComponent<SpriteRenderer>().color = color;
            
        }
        else
        {
            SpriteRenderer childSprite = child.GetComponent<SpriteRenderer>();

            color = colorBot;
            thisSpriteRenderer.color = color;
            childSprite.color = color;

            effectJump.GetComponent<SpriteRenderer>().color = color;
        }

        // The barrier prefab is picked by scene index minus one, so scene 1 uses entry 0. An empty
        // slot keeps any existing barrier, while a filled one replaces it on every respawn.
        if(prefabsBigBarrier[Application.loadedLevel-1])
        {
            if (bigBarrier)
                Destroy(bigBarrier);

            bigBarrier = (GameObject)Instantiate(prefabsBigBarrier[Application.loadedLevel-1]);
        }
    }

    void Update()
    {
        // The lane-end checks run before movement, so on that frame the square is moved to the
        // other lane or wins without being stepped. The +1 lets it travel one unit past the edge
        // before it switches.
        if (thisTransform.position.x >= fPosXRight + 1 && bIsAbove)
        {
            FinishTopLand();
        }
        else if (thisTransform.position.x < -fPosXRight && !bIsAbove)
        {
            // Only the bottom lane can win, by passing the left edge.
            Win();
        }
        else if (!bIsDead)
        {
            // While bIsDead is set the square does not move, until a respawn coroutine clears it.
            v = v + a * Time.deltaTime;							// Update the speed depending of the aceleration
            // Explicit Euler step: with a.y = -20, v.y = 10 and a 0.02 s frame, v.y becomes 9.6
            // and y rises by 0.192.
            thisTransform.position = thisTransform.position + v * Time.deltaTime;

            // Landing zeroes vertical speed and restores the horizontal direction: leftward at the
            // bottom floor, and rightward at the top floor while bIsAbove is true.
            if (thisTransform.position.y <= fPosYLandBot)
            {
                v = new Vector3(-fVelocityX, 0, 0);

                thisTransform.position = new Vector3(thisTransform.position.x, fPosYLandBot, 0);

                // Only the first grounded frame after a jump resets the rotation.
                if (!bLanded)
                {
                    bLanded = true;

                    bIsTele = false;

                    fTargetRotation = 0;
                    thisTransform.rotation = Quaternion.identity;
                }
            }
            else if (thisTransform.position.y <= fPosYOnLand && bIsAbove)
            {
                thisTransform.position = new Vector3(thisTransform.position.x, fPosYOnLand, 0);

                v = new Vector3(fVelocityX, 0, 0);

                if (!bLanded)
                {
                    bLanded = true;

                    bIsTele = false;

                    fTargetRotation = 0;
                    thisTransform.rotation = Quaternion.identity;
                }
            }

            // A tap starts a jump only while grounded and not over a UI element, so tapping the
            // pause button does not make the square jump.
            if (Input.GetMouseButtonDown(0) && !UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject(0) && bLanded)
            {
                if(bIsAbove)
                {
                    // fMaxV is the launch vertical speed, and the horizontal direction follows the
                    // lane.
                    v = new Vector3(fVelocityX, fMaxV, 0);
                    
                    effectJump.transform.position = new Vector3(thisTransform.position.x, fPosEffectLandTop, 0);
                }
                else
                {
                    v = new Vector3(-fVelocityX, fMaxV, 0);

                    effectJump.transform.position = new Vector3(thisTransform.position.x, fPosEffectLandBot, 0);
                }

                bLanded = false;

                effectJump.SetActive(true);


                GameManagerController.instance.PlaySoundJump();
            }

            // The spin runs in the negative direction on top and the positive direction at the
            // bottom. Past plus or minus angleRotate the sprite is drawn upright while
            // fTargetRotation stays put, so it remains upright until landing; at 540 per second
            // and a limit of 180, that takes one third of a second.
            if (!bLanded)
            {
                if (bIsTele) {
                    if (bIsAbove) {
                        if (fTargetRotation > -angleRotate) {
                            fTargetRotation -= fRotationSpeed * 3 * Time.deltaTime;
                            thisTransform.eulerAngles = new Vector3(0, 0, fTargetRotation);
                        }
                        else {
                            thisTransform.eulerAngles = new Vector3(0, 0, 0);
                        }
                    }
                    else {
                        if (fTargetRotation < angleRotate) {
                            fTargetRotation += fRotationSpeed * 3 * Time.deltaTime;
                            thisTransform.eulerAngles = new Vector3(0, 0, fTargetRotation);
                        }
                        else {
                            thisTransform.eulerAngles = new Vector3(0, 0, 0);
                        }
                    }
                }
                else
                {
                    if (bIsAbove)
                    {
                        if (fTargetRotation > -angleRotate)
                        {
                            fTargetRotation -= fRotationSpeed * Time.deltaTime;
                            thisTransform.eulerAngles = new Vector3(0, 0, fTargetRotation);
                        }
                        else
                        {
                            thisTransform.eulerAngles = new Vector3(0, 0, 0);
                        }
                    }
                    else
                    {
                        if (fTargetRotation < angleRotate)
                        {
                            fTargetRotation += fRotationSpeed * Time.deltaTime;
                            thisTransform.eulerAngles = new Vector3(0, 0, fTargetRotation);
                        }
                        else
                        {
                            thisTransform.eulerAngles = new Vector3(0, 0, 0);
                        }
                    }
                } 
            }
        }
    }

    /// <summary>
    /// Starts the life bookkeeping and the lane-specific respawn together, and hides the square
    /// while its child object is shown.
    /// </summary>
    void Dead()
    {
        GameManagerController.instance.PlaySoundDead();

        GameManagerController.instance.PlayVibration();
		
		StartCoroutine(AfterDead());

        
        if(bIsAbove)
        {
            bIsDead = true;
            thisSpriteRenderer.enabled = false;

            child.SetActive(true);

            StartCoroutine(BackToFirstPlace());
        }
        else
        {
            bIsDead = true;
            thisSpriteRenderer.enabled = false;

            child.SetActive(true);

            StartCoroutine(BackToSecondPlace());
        }
    }
	
	/// <summary>
	/// After 0.3 s this either spends a life or, on the last one, flags the loss. With maxLife 3,
	/// the first two deaths take life to 2 and then 1, and the third sets isLose.
	/// </summary>
	IEnumerator AfterDead()
	{
		yield return new WaitForSeconds(0.3f);	
		
		
        if(GameManagerController.instance.life > 1)
        {
            GameManagerController.instance.life--;
        }
        else
        {
            GameManagerController.instance.isLose = true;

			
			// Alternates per loss, so an interstitial shows on every second lost game.
			if (GameManagerController.instance.countDead == 1)
			{
        		adsInter.showInter();
				
				GameManagerController.instance.countDead = 0;
			}
			else
			{
				GameManagerController.instance.countDead++;
			}
        }
    }

    /// <summary>
    /// Respawns just off the left edge at y = 0 after 0.5 s. OnEnable also clears bIsCollide, so
    /// barriers register again.
    /// </summary>
    IEnumerator BackToFirstPlace()
    {
        yield return new WaitForSeconds(0.5f);

        bIsDead = false;
        thisTransform.position = new Vector3(-Camera.main.orthographicSize * Camera.main.aspect - 0.5f, 0, 0);
        OnEnable();
    }

    IEnumerator BackToSecondPlace()
    {
        yield return new WaitForSeconds(0.2f);
        
        bIsDead = false;
        // The bottom-lane restart sits just past the right edge, where the leftward run begins,
        // after 0.2 s.
        thisTransform.position = new Vector3(fPosXRight + 0.2f, 0, 0);
        OnEnable();
    }


    /// <summary>
    /// bIsWin blocks repeat calls while the next scene loads. Below scene 30 the next scene is
    /// loaded; from 30 on only isWinAll is set.
    /// </summary>
    void Win()
    {
        if (bIsWin)
            return;

        bIsWin = true;

        if (Application.loadedLevel < 30)
        {
            GameManagerController.instance.PlaySoundWin();

            bIsAbove = true;

            // Pays and unlocks only when this level was the newest one unlocked. Clearing scene 4
            // with Maps = 4 sets Maps to 5 and pays 10, and a later replay pays nothing.
            if (PlayerPrefs.GetInt("Maps") < Application.loadedLevel + 1)
            {
                GameManagerController.instance.addDaimond(addDaimond);

                PlayerPrefs.SetInt("Maps", Application.loadedLevel + 1);
            }
			
			GameManagerController.instance.SetCurrentMap(Application.loadedLevel + 1);

            Application.LoadLevel(Application.loadedLevel + 1);
        }
        else
        {
            GameManagerController.instance.PlaySoundWin();

            GameManagerController.instance.isWinAll = true;
        }
    }
    /// <summary>
    /// Moves the square to the bottom lane and recolors it. The bIsAbove check makes repeat calls
    /// harmless.
    /// </summary>
    void FinishTopLand()
    {
        if(bIsAbove)
        {
            bIsAbove = false;

            // Placed half a unit past the right edge on the bottom floor, where the floor clamp
            // then sets leftward motion.
            thisTransform.position = new Vector3(fPosXRight + 0.5f, fPosYLandBot, thisTransform.position.z);

            SpriteRenderer childSprite = child.GetComponent<SpriteRenderer>();

            Color color = colorBot;
            thisSpriteRenderer.color = color;
            childSprite.color = color;

            effectJump.GetComponent<SpriteRenderer>().color = color;
            
        }
    }
    /// <summary>
    /// bIsCollide lets only the first barrier contact in each life count.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Barrier")
        {
            if(!bIsCollide)
            {
                Dead();
                bIsCollide = true;
            }
        }
    }
}
