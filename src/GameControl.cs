/*
 * Runs the whole in-game screen through Unity's immediate-mode GUI. OnGUI scales drawing to a
 * 640x960 virtual screen and switches on the static Button_Clicked state to run the countdown,
 * live HUD, pause, game-over, resurrection and loading screens. Start loads textures, styles,
 * scene objects and prefabs, in that order. During play, two road segments leapfrog 300 units
 * ahead of each other, and checkpoints swap the road ahead for tunnels or snow and desert scenery.
 * A second state machine, SpaceBtnClick, runs a timed asteroid section. Coins, best miles and
 * achievement flags persist in PlayerPrefs, and Reset_Game clears most static run state before a
 * restart.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using CyvoTro.GooglePlayGameServices;

public class GameControl : MonoBehaviour
{	
    /// <summary>
    /// Cached scene instance behind SharedInstance; it is filled lazily on first access rather than
    /// in Awake.
    /// </summary>
    private static GameControl _instance = null;
    /// <summary>
    /// The first access searches the scene with FindObjectOfType and caches the result, so later
    /// calls are a field read. If no GameControl exists, it returns null each time and searches
    /// again on the next access.
    /// </summary>
    public static GameControl SharedInstance 
	{
		get{ 
			if(_instance == null){
				_instance = FindObjectOfType(typeof(GameControl)) as GameControl; 
			}
			return _instance;
		} 
	}

    long playerrank;
    long oppositionRank;
    long oppositionmiles;
    long playermiles;
    long milesDifference;
    bool justOnce;
    /// <summary>
    /// Whole miles driven this run, recomputed on every OnGUI call by carDistance from this
    /// object's z position, and also written to PlayerPrefs under "Miles".
    /// </summary>
    public static int Miles;
    /// <summary>
    /// True once the current milestone popup's counter has passed 40, which stops the popup texture
    /// from being drawn.
    /// </summary>
    bool showMilePopUp;
    /// <summary>
    /// Latch so the speed step in carDistance fires once per multiple of 5 miles, not on every GUI
    /// event spent on that mile; it clears as soon as Miles is no longer a multiple of 5.
    /// </summary>
    bool speedloopOnce;
    public GameObject road1, road2, camera2d, car, helicopterPowerUp, gunPowerUp, boxingPunchPowerUp;
    public GameObject road2Child, road1Child, road2Child0, road1child0;
    public GameObject tunnel1, tunnel2, tunnel3, tunnel4, Coins, police, realPolice, car2, police2, cubeTemp, cubeTemp2;
    public GameObject neonTunnel1, neonTunnel2, spaceTunnelCollider1, spaceTunnelCollider2, snowLevel1, snowLevel2, desertLevel1, desertLevel2;
    GameObject[] carObject;
    GameObject[] coinsAppear;
    public GUIStyle levelUpStyle, dangerStyle, readyStyle, timmer_style, pauseStyle, continueStyle, restartStyle, menuStyle, payBtnStyle;
    public GUIStyle resurrectYesBtn, resurrectNoBtn, leaderboardStyle, achievementStyle, facebookStyle, resurrectionTextStyle;
    Vector3 policePos;
    /// <summary>
    /// ready becomes true when the countdown and optional swipe tutorial are over; inInvokeGo is
    /// true while the swipe tutorial image is shown; onlyOnceLoop is true once the tutorial has
    /// been seen, so it is skipped.
    /// </summary>
    public static bool ready, inInvokeGo, onlyOnceLoop;
    bool healthBlinkFlag;
    bool lessHealth;
    int j;
    public static int coinscore, bonusScore, totalScore, totalReward;
    /// <summary>
    /// Has 15 slots, but Load_Prefabs fills only indexes 0 to 10 from Car_Group1 to Car_Group11;
    /// the spawn code picks from 0 to 7 for city and desert and from 8 to 10 for snow.
    /// </summary>
    GameObject[] Group = new GameObject[15];
    GameObject[] trainPattern = new GameObject[6];
    /// <summary>
    /// Lane x positions 0, 4 and 8, set in init.
    /// </summary>
    int[] powerUpXpos = new int[3];
    int level = 1;
	
	public int timeInterval = 30;
	public int random_pos = 3;
	public int greenScoreDisplay = 0;
	public int purpleScoreDisplay = 0;
	public int orangeScoreDisplay = 0;
	public int orangeCarScore = 0;
	public int greenCarScore = 0;
	public int purpleCarScore = 0;
	public int k = 7;
	public int counterZeroValue = 0;
	public int readyCounter = 1;
	public int swipeCount = 0;
	public int width1 = 0;
	public int height = 0;
	public int xpos = 0;
	public int ypos = 0;
	public int gameOverCount = 0;
	public int trainCount = 0;
	public int loadingWidth = 0;
	public int trainMode = 0;
	public int previousWave = 0;
    public int generateTrainPos= 0;
	public int tempCoinsCollected = 0;
    /// <summary>
    /// Multiplier for the price of skipping a failed space section: the price is coinNo * 100. It
    /// starts at 1, rises by one per space restart up to 5, and resets to 1 after paying.
    /// </summary>
    int coinNo = 1;
	public List<float> AvailabelChannel = new List<float>();
	public List<string> powerUpsList = new List<string>();
	public List<string> colorList = new List<string>();
    public List<string> coinValuesList = new List<string>();
    public static List<string> achievemetsList = new List<string>();
    public static List<string> achievedList = new List<string>();
	public string colorString;
	public string sortedString;
	public string previousString;
	public string displayColor;
	public string colorCodes;
	public AudioClip[] hurrayaudio = new AudioClip[5];
	public Texture2D[] popupText = new Texture2D[10];
	public Texture2D[] tips = new Texture2D[6];
    public bool achievementDisplay = false;
    public bool rotateCamera = false;
    public bool generateTrainPosOnce = false;
    public bool restartStatus = false;
	public bool showAcheivementGreen = false;
    public bool network_popup = false;
    public bool submitedPopUp = false;
    public bool addShowOnce = false;
	public bool showAcheivementRed = false;
	public bool showAcheivementOrange = false;
	public bool showAcheivementCoins = false;
    public bool resurrectionPopUp = false;
    public bool pauseStatus = false;
    protected char tempchar;
	protected Texture2D Main_bg;
	protected Texture2D loader_bg;
	protected Texture2D loadingBar;
	protected Texture2D heliLifeBarEmpty;
	protected Texture2D heliLifeBarFill;
	protected Texture2D highScoreBg;
	protected Texture2D scoreBg;
	protected Texture2D fake;
	protected Texture2D timmerBg;
	protected Texture2D carColorBg;
	protected Texture2D pausedLabel;
	protected Texture2D coinsBar;
	protected Texture2D restartBar;
	protected Texture2D deemedBg;
	protected Texture2D gameOverBg;
	protected Texture2D oneTwoThreeTextures;
	protected Texture2D goTextures;
	protected Texture2D dangerAheadTexture;
	protected Texture2D healthBarEmpty;
	protected Texture2D healthCarPic;
	protected Texture2D speedOMeter;
	protected Texture2D network;
	protected Texture2D submitLedrbrdPopUp;
	protected Texture2D revivelifetext;
	protected Texture2D coinstext;
	protected Texture2D doyoucontinuetext;
	protected Texture2D skipLevelText;
	protected Texture2D coinBox;
	public Texture2D swipePng;
	public Texture2D resurrectBg;
	public float currentTime = 0f;
	public float currentTime2 = 0f;
	public float random_dist;
	public float Road1 = 0;
	public float Road2 = 0;
	public float difference1 = 0;
	public float difference2 = 0;
	public float currentYpos = 0f;
	public float Road1Ypos = 0f;
	public float Road2Ypos = 0f;
	public float differ1Ypos = 0f;
	public float differ2Ypos = 0f;
	public float roadpos = 0f;
	public float roadYPos = 0f;
	public float tunnelCrossCounter = 0;
	/// <summary>
	/// Counter that times the mile-milestone popups in carDistance; the default case of that switch
	/// resets it to -40.
	/// </summary>
	float popUpYpos = -20f;
	public int inGameTime = 0;
	public int displayTime = 0;
	public int distance;
	public int highScore = 0;
	public int roadZPos = 0;
	public int random_cars = 0;
	public int gen_cars = 0;
	public int difference = 0;
	public int valueCount = 0;
	public int min = 0;
	public int max = 0;
	public int setAddNo=0;
	public int tunnelType=0;
	public int ypos1 = 0;
	public int gamePlayTime = 0;
	public int greenCount = 0;
	public int redCount = 0;
	public int orangeCount = 0;
	public int coinsAcheivementCount = 0;
	public int clockTime = 0;
    public bool levelUP = false;
    public bool showLoader = false;
    public bool playPressed = false;
	public bool menuPressed = false;
	public bool backPressed = false;
    public bool dispalyDanger = false;
    public bool loopOnce = false;
    public bool road1flag = false;
    public bool audioPlayOnce = false;
    public bool snowLevelFlag = false;
	public bool desertLevelFlag = false;
    public bool audioPlayOnce1 = false;
    public bool audioPlayOnce2 = false;
    public bool displayAhead = false;
    public bool onlyOnce = false;
	public bool hitEffectOver = false;
    public bool backKeyPress = false;
    public bool pauseKeyPress = false;
    public bool tunnelDisplay = false;
	public bool cityLevelFlag = false;
	public bool snowAndDesertFlag = false;
    public bool audioPlayOnce3 = false;
    public bool animationRotateOnce = false;
    public bool audioPlayOnce4 = false;
    public bool showGameOverPopUp = false;
    public bool showTunnelCrossPopUp = false;
    public bool onlyonce2 = false;
    public bool onceALoop2 = false;
	public bool onceALoop = false;
    public bool onceALoop3 = false;
    public bool showTunnelCrossPopUp2 = false;
    public bool road2flag = false;
    public bool poppingOnce = false;
    public bool loopOnce1 = false;
    public bool loopOnce2 = false;
    public bool loopOnce3 = false;
    public bool loopOnce4 = false;
    public bool loopOnce5 = false;
    public bool trainColliderHit = false;
    public bool inSpaceLevel=false;
	public AudioClip ingameBgAudio;
	public AudioClip menuBgAudio;
	public AudioClip spaceBgAudio;
	public AudioClip carSkidAudio;
	public AudioClip carHitAudio;
	public AudioClip bulletsAudio;
	public AudioClip helicopterAudio;
	public AudioClip madCarBlastAudio;
	public AudioClip enemyCarBlastAudio;
	public AudioClip introCarSkid;
	public AudioClip sheildAudio;
	public AudioClip jumpAudio;
	public AudioClip powerUpAudio;
	public AudioClip coinsAudio;		
	public AudioClip trainAudio;
	public AudioClip gameOverAudio;
	public AudioClip textPopUpAudio;
	public AudioClip pauseAudio;
	public AudioClip buttonAudio;
	public AudioClip startSceneAudio;
	public AudioClip gunAudio;
	public AudioClip timmerAudio;
	public AudioClip snowBgAudio;
    public Texture2D fadeTexture;
    /// <summary>
    /// Full-screen fade state used in GameOver_State: alpha starts at 1 and fadeDir at -1, so the
    /// fade texture goes from opaque to clear at fadeSpeed per second of deltaTime summed across
    /// GUI events.
    /// </summary>
    float fadeSpeed = 0.1f;
    int drawDepth = -1000;
    float alpha = 1f;
    int fadeDir = -1;
    public Texture2D gameOverCar;
    int randomTextOnLoad;
    /// <summary>
    /// Persisted totals: totalcoins is the saved coin wallet and bestmiles the best run, both
    /// loaded in Awake.
    /// </summary>
    public static int totalcoins=0,bestmiles=0;
    public MeshRenderer tunnel1Rendr, tunnel2Rendr, tunnel3Rendr, tunnel4Rendr,neonTunnel1Rendr,neonTunnel2Rendr;
    public Material nightSkybox,sunnySkyBox;
	GameObject madCar;
	public int generateCount=0;
	/// <summary>
	/// X positions of the asteroid pair spawned by generateSpaceObstacle; the formation helpers
	/// move or reset them.
	/// </summary>
	public int leftAlign=0,rightAlign=0;
    /// <summary>
    /// Lane x positions 0, 4 and 8 for single random asteroids, set in init.
    /// </summary>
    int[] meteroidPos=new int[3];
	public int obstacleRange=0;
	public int timeLeft=0;
	/// <summary>
	/// Time.time when the current space attempt started, which resetGame sets; the countdown is
	/// clockTime minus the seconds since then.
	/// </summary>
	public static float tempTime;
	GameObject[] meteroids;
	public BoxCollider spaceTunnel1Box,spaceTunnel2Box;
    /// <summary>
    /// Asteroid prefabs at indexes 0 to 2 and a cube prefab at index 3, loaded in Load_Prefabs.
    /// </summary>
    GameObject[] obstacleCubes=new GameObject[4];
    int[] cubePos=new int[7];
    public enum Game_States
    {
        CutClipState = 0,
        Main_Menu_State,
        Sub_Menu_State,
        Ingame_State,
        ActualIngame_State,
        GameOver_State,
        Ressurection_State,
        Settings_State,
        Credits_State,
        Achievement_State,
        Pause_State,
        Loading_State
    }
	
    /// <summary>
    /// Current screen state for the whole game. OnGUI reads it on every event, and many methods
    /// here assign it to move between screens.
    /// </summary>
    public static Game_States Button_Clicked;

	/// <summary>
	/// Seconds of real play this run. It is zeroed on first entry to ActualIngame_State and added
	/// to the persisted "totalTime" at game over.
	/// </summary>
	float _currGamePlayTime;
	public enum SpaceStates
    {
        SpaceIngameState = 0,
        SpaceLoadingState,
		SpaceWinState,
		SpaceGameoverState,
		SpacedefaultState
    }
	
    /// <summary>
    /// Sub-state for the space section. Start sets SpacedefaultState, and OnGUI only drives it
    /// while inSpaceLevel is true.
    /// </summary>
    public static SpaceStates SpaceBtnClick;
	public float a, b, c, d;

    public float achivementCounter=0f;
    /// <summary>
    /// Holds checkpoint counts 2, 3, 5 and 8 set in init; generateObstacles picks one with
    /// Random.Range(0, 4) as the number of checkpoints before the next tunnel.
    /// </summary>
    public int[] generationCount = new int[5];
    public static bool pausePrss = false;
    GameObject[] trainTemp;
    /// <summary>
    /// Called from ActualIngame_State on every GUI event while inSpaceLevel is set. The in-game
    /// case hands car input to Car_Script, draws the seconds left and moves to the win state when
    /// time runs out. The win case calls SpaceWonFunction, and the game-over case stops the
    /// asteroid chain and draws the skip popup. The loading case only draws the full-screen loader.
    /// </summary>
    void spaceLevelFunction()
    {
		switch (SpaceBtnClick)
        {
            case SpaceStates.SpacedefaultState:
				break;
		case SpaceStates.SpaceIngameState:
			Car_Script.SharedInstance.carControl();
                   // Example: with clockTime 40 and 15 seconds since tempTime, timeLeft is 25. The
                   // cast truncates, so the display changes once per whole second.
                   timeLeft = (int)(clockTime -(Time.time - tempTime));
			GUI.DrawTexture(new Rect(0, 75f, 200f, 36f), restartBar);
			GUI.Button(new Rect(105f, 45f,100f,100f),""+timeLeft,dangerStyle);
			if(timeLeft<=0)
			{
				// Reaching zero refills the health bar to its full width of 200 before the win
				// state runs.
				width1 = 200;
			SpaceBtnClick = SpaceStates.SpaceWinState;
			}
			break;
		case SpaceStates.SpaceWinState:
			SpaceWonFunction();
			break;
		case SpaceStates.SpaceGameoverState:
			// These run on every GUI event while in this state. Cancelling stops the
			// self-repeating delayObstacle chain, and destroying every object tagged "meteroids"
			// clears the track.
			CancelInvoke("delayObstacle");
			meteroids=GameObject.FindGameObjectsWithTag("meteroids");
			for (int i = 0; i < meteroids.Length; i++)
            {
                Destroy(meteroids[i]);
            }
			SpaceGameOverPopUp();
			break;
		case SpaceStates.SpaceLoadingState:
			GUI.DrawTexture(new Rect(0, 0, 640, 960), loader_bg);
			break;
		}
	}
	
	
	int formationType=0;
	bool randomMeteroids=false;
	/// <summary>
	/// Spawns one asteroid wave and schedules the next. delayObstacle calls this again 0.3 s later
	/// with generateCount increased by one, forming a chain that runs until
	/// CancelInvoke("delayObstacle"). Counts from 21 to 29 switch to fixed lanes 1 and 7, and 30 or
	/// more switches to one random lane per wave. Other counts keep the current alignment and
	/// randomMeteroids value. At one call per 0.3 s, a chain starting at count 1 reaches 21 about 6
	/// seconds in and 30 about 9 seconds in.
	/// </summary>
	public void generateSpaceObstacle(int count)
	{
		if (count>20 && count < 30)
        {
			meteroidThirdFormation();
           
        }
		else if (count>=30)
        {
            randomMeteroidsGeneration();
        }
        // Fixed mode places a pair of the first asteroid prefab 50 units ahead of the car at
        // leftAlign and rightAlign. Random mode places a single asteroid 70 units ahead.
        if (!randomMeteroids)
        {
			Instantiate(obstacleCubes[0], new Vector3(leftAlign, 1.15f, car.transform.position.z + 50), Quaternion.Euler(0, 0, 0));
            Instantiate(obstacleCubes[0], new Vector3(rightAlign, 1.15f, car.transform.position.z + 50), Quaternion.Euler(0, 0, 0));
        }
        else
        {
			// Random.Range with int bounds excludes the upper bound, so only indexes 0 to 2 are
			// picked here, never the cube at index 3.
			Instantiate(obstacleCubes[Random.Range(0,3)], new Vector3(leftAlign, 1.15f, car.transform.position.z + 70), Quaternion.Euler(0, 0, 0));
        }
	   // Re-arms the chain; without this line only one wave would ever appear.
	   Invoke("delayObstacle", 0.3f);
	}
	
	/// <summary>
	/// Puts a single asteroid in one of the lanes 0, 4 or 8 and switches generateSpaceObstacle to
	/// single-asteroid mode.
	/// </summary>
	void randomMeteroidsGeneration()
	{
		leftAlign=meteroidPos[Random.Range(0,3)];
		randomMeteroids=true;
	}
	
	/// <summary>
	/// Resets the pair to the outer lanes 0 and 8 and picks formationType as 1 or 2, because the
	/// int upper bound of Random.Range is excluded.
	/// </summary>
	void meteroidFormationFixedPattern()
	{
		leftAlign = 0;
        rightAlign = 8;
		randomMeteroids=false;
		formationType=Random.Range(1,3);
	}
	
	/// <summary>
	/// Shifts both asteroids of the pair one unit toward negative x.
	/// </summary>
	void meteroidFirstFormation()
	{
		leftAlign = leftAlign - 1;
		rightAlign = rightAlign - 1;
	}
		
	/// <summary>
	/// Shifts both asteroids of the pair one unit toward positive x.
	/// </summary>
	void meteroidSecondFormation()
	{
		leftAlign = leftAlign + 1;
		rightAlign = rightAlign + 1;
	}
	
	/// <summary>
	/// Narrows the pair to x 1 and 7 and leaves random mode.
	/// </summary>
	void meteroidThirdFormation()
	{
		leftAlign = 1;
        rightAlign = 7;
		randomMeteroids=false;
	}
	
	/// <summary>
	/// Same lanes as meteroidFormationFixedPattern, 0 and 8, but leaves formationType unchanged.
	/// </summary>
	void meteroidFourthFormation()
	{
		leftAlign = 0;
        rightAlign = 8;
		randomMeteroids=false;
	}
	
	/// <summary>
	/// Ends the space section with a win: it refills health, stops the tunnel camera mode, spawns
	/// space coins, cancels the asteroid chain and removes all asteroids. It sets car speed back to
	/// the base 40, re-enables car control and re-arms both space tunnel colliders. Clearing
	/// inSpaceLevel stops OnGUI from calling spaceLevelFunction, so this body runs on a single GUI
	/// event.
	/// </summary>
	void SpaceWonFunction()
	{
			width1 = 200;
		    rotateCamera=false;
            transform.GetChild(1).audio.clip = null;
            trggrdForCoinsScript.GenerateCoinsInSpace();
            CancelInvoke("delayObstacle");
            // Destroys every remaining asteroid found by tag, so none are left on the normal road
            // after the section ends.
            foreach (GameObject meteroid in GameObject.FindGameObjectsWithTag("meteroids")) Destroy(meteroid);
			// 40 matches the base speed that Reset_Game sets, so speed steps in carDistance start
			// from the same point after the section.
			Car_Script.walkSpeedCount = 40;
			ThirdPersonController.walkSpeed = 40f;
			ThirdPersonController.v = 1f;
            // The UIScript flags are true when a sound is switched off (see CheckSoundInfo), so
            // the negated test unmutes only sounds the player left on.
            if (!UIScript.backgroundMusic)
                audio.mute = false;
            if (!UIScript.internalSound)
            {
				transform.GetChild(1).audio.clip = null;
                transform.GetChild(1).audio.mute = false;
            }
            car.GetComponent<Car_Script>().enabled = true;
			inSpaceLevel=false;
			// Clearing this flag and re-enabling both box colliders lets the next neon tunnel
			// start a space section again.
			TunnelSpaceCollider.onlyOnce=false;
			spaceTunnel1Box.enabled=true;
			spaceTunnel2Box.enabled=true;
	}
	
	/// <summary>
	/// Disables both space tunnel triggers; SpaceWonFunction and the type-3 tunnel branch of
	/// generateObstacles enable them again.
	/// </summary>
	public void tunnelOffInSpace()
	{
		spaceTunnel1Box.enabled=false;
		spaceTunnel2Box.enabled=false;
	}
	
	/// <summary>
	/// Restarts a space attempt. It stops the asteroid chain, re-centres the car on lane x 4 and
	/// restarts the countdown by setting tempTime to now. restartGame follows 1 s later while the
	/// loading state is shown.
	/// </summary>
	void resetGame()
	{
		CancelInvoke("delayObstacle");
        // The delay is scaled game time, so it only counts down while Time.timeScale is above
        // zero.
        Invoke("restartGame", 1.0f);
        car.transform.position= new Vector3(4.0f, car.transform.position.y, car.transform.position.z);
		tempTime=Time.time;
	}
    /// <summary>
    /// Second stage of a space restart: it returns to the in-game sub-state, restores sound, hands
    /// control back to the car scripts and hides the loader sprite.
    /// </summary>
    void restartGame()
    {
        SpaceBtnClick = SpaceStates.SpaceIngameState;
        if (!UIScript.backgroundMusic)
            audio.mute = false;
        if (!UIScript.internalSound)
        {
            transform.GetChild(1).audio.mute = false;
        }
        car.GetComponent<Car_Script>().enabled = true;
        GetComponent<SpriteGUI1>().enabled = false;
        car.GetComponent<ThirdPersonController>().enabled = true;
        car.GetComponent<ThirdPersonCamera>().enabled = true;
        ThirdPersonController.v = 1f;
		// Obstacles start another second later, so asteroids reappear about 2 s after the restart
		// button.
		Invoke("generateCubes", 1.0f);
    }
	
	void generateCubes()
	{
		generateSpaceObstacle(0);
	}
	
	/// <summary>
	/// Draws the failed-space popup on every GUI event in SpaceGameoverState, with positions taken
	/// from LeanTweenManager's btnRect. Restart retries the section at a higher skip price. Pay
	/// appears only when the run's coins strictly exceed coinNo * 100 and skips straight to the
	/// win.
	/// </summary>
	void SpaceGameOverPopUp()
	{
        GUI.DrawTexture(new Rect(LeanTweenManager.SharedInstance.btnRect[18].x, LeanTweenManager.SharedInstance.btnRect[18].y, 600, 400), resurrectBg);
		GUI.DrawTexture(new Rect(LeanTweenManager.SharedInstance.btnRect[21].x, LeanTweenManager.SharedInstance.btnRect[21].y,336,41), revivelifetext);
		
		GUI.Label(new Rect(LeanTweenManager.SharedInstance.btnRect[24].x, LeanTweenManager.SharedInstance.btnRect[24].y,100,100),""+tempCoinsCollected,resurrectionTextStyle);
		
		GUI.DrawTexture(new Rect(LeanTweenManager.SharedInstance.btnRect[20].x, LeanTweenManager.SharedInstance.btnRect[20].y,450,85), skipLevelText);
		GUI.DrawTexture(new Rect(LeanTweenManager.SharedInstance.btnRect[23].x, LeanTweenManager.SharedInstance.btnRect[23].y,70,35), Resources.Load("Textures/UI/coin" + coinNo) as Texture2D);
		GUI.DrawTexture(new Rect(LeanTweenManager.SharedInstance.btnRect[22].x, LeanTweenManager.SharedInstance.btnRect[22].y,146,46), coinBox);
        // Restart shows an interstitial, turns on the loader sprite, schedules restartGame through
        // resetGame and shows the loader until then; each retry raises the skip price by 100 up to
        // 500.
        if (GUI.Button(new Rect(LeanTweenManager.SharedInstance.btnRect[27].x, LeanTweenManager.SharedInstance.btnRect[27].y, 150, 70), "", restartStyle))
        {
			AdmobAdapter.Instance.ShowInterstitial();
            GetComponent<SpriteGUI1>().enabled = true;
            resetGame();
			SpaceBtnClick = SpaceStates.SpaceLoadingState;
			GUI.enabled = false;
			if(coinNo<5)
			{
				coinNo++;
			}
            GUI.enabled = true;
        }
		// Strictly greater: with coinNo 3 and exactly 300 coins the method returns here and the
		// pay button is not drawn.
		if (tempCoinsCollected > coinNo * 100)
        {
            GUI.enabled = true;
        }
        else
        {
            return;
        }
        if (GUI.Button(new Rect(LeanTweenManager.SharedInstance.btnRect[28].x, LeanTweenManager.SharedInstance.btnRect[28].y, 130, 70), "", payBtnStyle)) 
		{
            SpaceBtnClick = SpaceStates.SpaceWinState;
			// Example: coinNo 3 with 350 coins: the button is shown, 300 is paid, 50 remains and
			// the price resets to 100. The deduction is on tempCoinsCollected, which
			// GameOver_State later copies into totalcoins and PlayerPrefs.
			tempCoinsCollected -= coinNo * 100;
			coinNo=1;
            car.GetComponent<Car_Script>().enabled = true;
        }
        GUI.enabled = true;
	}
	
	
	
	/// <summary>
	/// Draws the continue-for-coins popup while resurrectionPopUp is set. valueCount picks both the
	/// coin image and the price, valueCount * 100. No falls through to the normal game-over popup.
	/// Yes pays from the saved wallet, restores the car and returns to play.
	/// </summary>
	void resurrectionPopUpDisplay()
    {
		// Caps the price at 500 and keeps the texture name within coin1 to coin5.
		if (valueCount > 5)
        {
            valueCount = 5;
        }
		GUI.DrawTexture(new Rect(LeanTweenManager.SharedInstance.btnRect[18].x, LeanTweenManager.SharedInstance.btnRect[18].y,600,400), resurrectBg);
		GUI.DrawTexture(new Rect(LeanTweenManager.SharedInstance.btnRect[21].x, LeanTweenManager.SharedInstance.btnRect[21].y,336,41), revivelifetext);
		
		GUI.DrawTexture(new Rect(LeanTweenManager.SharedInstance.btnRect[23].x, LeanTweenManager.SharedInstance.btnRect[23].y,70,35), Resources.Load("Textures/UI/coin" + valueCount) as Texture2D);
		GUI.DrawTexture(new Rect(LeanTweenManager.SharedInstance.btnRect[22].x, LeanTweenManager.SharedInstance.btnRect[22].y,146,46), coinBox);
		
		GUI.Label(new Rect(LeanTweenManager.SharedInstance.btnRect[24].x, LeanTweenManager.SharedInstance.btnRect[24].y,100,100),""+totalcoins,resurrectionTextStyle);
		
		GUI.DrawTexture(new Rect(LeanTweenManager.SharedInstance.btnRect[20].x, LeanTweenManager.SharedInstance.btnRect[20].y,479,93), doyoucontinuetext);

        // No resets the price counter to 0, so the next run's first resurrection costs 100 again.
        if (GUI.Button(new Rect(LeanTweenManager.SharedInstance.btnRect[25].x, LeanTweenManager.SharedInstance.btnRect[25].y, 90, 90),"",resurrectNoBtn))
        {
            LeanTweenManager.SharedInstance.LeanTweens("MAINMENU");
			justOnce=false;
            valueCount = 0;
            resurrectionPopUp = false;
			showGameOverPopUp=true;
        }
        // Yes keeps valueCount, so each further resurrection in the same run costs 100 more, as
        // resurectionPopUpFunction adds one to it at every game over.
        if (GUI.Button(new Rect(LeanTweenManager.SharedInstance.btnRect[26].x, LeanTweenManager.SharedInstance.btnRect[26].y, 90, 90),"",resurrectYesBtn))
        {	
            // The run's coin count restarts at 0 after resurrecting, which also resets progress
            // toward the 1000-coin achievement.
            CoinScript.coinsCount = 0;
            if (!UIScript.backgroundMusic)
                audio.mute = false;
            car.transform.GetChild(0).gameObject.SetActive(true);
            CarBumperScript.car.animation.Play("Standing");
            // Example: valueCount 2 takes 200 from totalcoins and saves the new total at once, so
            // the payment survives a quit.
            totalcoins -= valueCount * 100;
            PlayerPrefs.SetInt("totalcoins", totalcoins);
		    // Keeps the HUD coin counter equal to the saved wallet after paying.
		    tempCoinsCollected = PlayerPrefs.GetInt("totalcoins");
			justOnce=false;
            // Clearing audioPlayOnce lets the one-time setup of GameOver_State run again if the
            // car crashes again.
            audioPlayOnce = false;
            whenGameResurrect();
			
            Button_Clicked = Game_States.ActualIngame_State;
		}

    }
	void mileDifference()
    {
        milesDifference = oppositionmiles - playermiles;
    }

    /// <summary>
    /// Decides whether to offer resurrection. For each list entry equal to the given bracket
    /// string, it raises valueCount by one and keeps the popup only if valueCount * 100 fits in
    /// totalcoins; otherwise it undoes the increase. Example: totalcoins 250 gives "200to300";
    /// valueCount goes 0 to 1 and 100 is affordable, so the popup shows. The empty string for
    /// wallets under 100 matches no entry, so no popup is offered.
    /// </summary>
    void resurectionPopUpFunction(string coinValues,bool onlyOnce)
    {
        for (int i = 0; i < coinValuesList.Count; i++)
        {
            if (coinValuesList[i] == coinValues)
            {
                valueCount = valueCount + 1;
                // The price depends only on how many times resurrection was offered this run, not
                // on which bracket matched.
                if ((valueCount * 100) <= totalcoins)
                {
                    resurrectionPopUp = true;
                    if (!onlyOnce)
                    {
                        LeanTweenManager.SharedInstance.LeanTweens("RankPopUp");
                        // The parameter is a local copy, so this only affects later iterations of
                        // the loop; each call from GameOver_State passes false again.
                        onlyOnce = true;
                    }
                }
                else
                {
                    valueCount = valueCount-1;
                    resurrectionPopUp = false;
                }
            }
        }
    }

    void whenGameResurrect()
    {
        if (!ThirdPersonController.trainMode)
        {
            car2.SetActive(false);
            road1.SetActive(true);
            road2.SetActive(true);
            car.transform.position = new Vector3(car.transform.position.x, 2.0f, car.transform.position.z);
        }
        showGameOverPopUp = false;
        resurrectionPopUp = false;
        ThirdPersonController.v = 1f;
        ThirdPersonController.walkSpeed=0f;
        car.GetComponent<Car_Script>().enabled = true;
        car.GetComponent<ThirdPersonController>().enabled = true;
        car.GetComponent<ThirdPersonCamera>().enabled = true;
        Car_Script.speedUp = true;
        width1 = 200;
        car.transform.GetChild(3).GetComponent<MeshRenderer>().enabled = false;
    }

    /// <summary>
    /// Maps the static totalcoins to a 100-wide bracket string that must match an entry from
    /// InitCoinValues. Example: 250 gives "200to300", 500 or more gives "500", and under 100,
    /// negative included, gives the empty string.
    /// </summary>
    string totalCoinsPopUp(int coins)
    {
        if (totalcoins >= 0 && totalcoins < 100)
        {
            return ""; 
        }
        else if (totalcoins >= 100 && totalcoins < 200)
        {
            return "100to200"; 
        }
        else if (totalcoins >= 200 && totalcoins < 300)
        {
            return "200to300"; 
        }
        else if (totalcoins >= 300 && totalcoins < 400)
        {
            return "300to400"; 
        }
        else if (totalcoins >= 400 && totalcoins < 500)
        {
            return "400to500"; 
        }
        else if (totalcoins >= 500)
        {
            return "500"; 
        }
        return ""; 
    }

    /// <summary>
    /// Runs on every ActualIngame GUI event. It derives Miles from this object's z, draws speed and
    /// miles on the HUD outside space, steps the car speed at every fifth mile and shows milestone
    /// popups at miles 1, 10, 30 and 50.
    /// </summary>
    public void carDistance()
    {
        // The cast applies to the sum and then integer division by 250 follows; 2859 roughly
        // cancels the start z of -2852.6. Example: z -1609 gives 1250 / 250 = 5 miles. A small
        // negative sum such as -41 divides to 0.
        Miles = (int)(transform.position.z + 2859f) / 250;
        // Written on every call; HandleAchivementAndLeaderBoard later reads this key as the
        // leaderboard score and adds it to the lifetime miles.
        PlayerPrefs.SetInt("Miles", Miles);
        if (!inSpaceLevel)
        {
            // Speed is shown as walkSpeed times 10.
            GUI.Label(new Rect(35f, 818f, 100f, 100f), "" + ThirdPersonController.walkSpeed * 10f, readyStyle);
            GUI.Label(new Rect(155f, 907f, 100f, 100f), "" + Miles, readyStyle);
        }
        // On entering each multiple of 5 miles, except 0, speed rises by 10 while below 70. At 70
        // or more it drops randomly by 10, 20 or 30, and that drop is written straight to
        // walkSpeed. Example from the base of 40: 50 at mile 5, 60 at mile 10, 70 at mile 15, then
        // a drop such as to 50 at mile 20.
        if (Miles % 5 == 0)
        {
            if (!speedloopOnce && Miles != 0)
            {
                if (Car_Script.walkSpeedCount < 70)
                {
                    Car_Script.walkSpeedCount += 10;
                }
                else
                {
                    List<int> speedDrops = new List<int>() { 10, 20, 30 };
                    Car_Script.walkSpeedCount -= speedDrops[Random.Range(0, speedDrops.Count)];
                    ThirdPersonController.walkSpeed = Car_Script.walkSpeedCount;
                    Debug.Log("Speed Decreased " + Car_Script.walkSpeedCount);
                }
                speedloopOnce = true;
            }
        }
        else
        {
            speedloopOnce = false;
        }
        // Each milestone case plays the popup tween once, guarded by onceALoop, and draws its
        // texture while popUpYpos climbs toward 40. From the default of -40 at 10 per second of
        // summed deltaTime that is 8 seconds; mile 30 climbs at 5 per second, so 16 seconds. Any
        // other mile value resets the counter and the latch for the next milestone.
        switch (Miles)
        {
            case 1:
                if (!onceALoop)
                    LeanTweenManager.SharedInstance.LeanTweens("PopUps");
                onceALoop = true;
                if (popUpYpos < 40f)
                {
                    showMilePopUp = false;
                    popUpYpos = popUpYpos + 10f * Time.deltaTime;
                }
                else
                    showMilePopUp = true;
                if (!showMilePopUp)
                    GUI.DrawTexture(new Rect(LeanTweenManager.SharedInstance.btnRect[15].x, LeanTweenManager.SharedInstance.btnRect[15].y, 342f, 57f), popupText[0]);
                break;
            case 10:
                if (!onceALoop)
                    LeanTweenManager.SharedInstance.LeanTweens("PopUps");
                onceALoop = true;
                if (popUpYpos < 40f)
                {
                    showMilePopUp = false;
                    popUpYpos = popUpYpos + 10f * Time.deltaTime;
                }
                else
                    showMilePopUp = true;
                if (!showMilePopUp)
                    GUI.DrawTexture(new Rect(LeanTweenManager.SharedInstance.btnRect[15].x, LeanTweenManager.SharedInstance.btnRect[15].y, 342f, 57f), popupText[1]);
                break;
            case 30:
                if (!onceALoop)
                {
                    LeanTweenManager.SharedInstance.LeanTweens("PopUps");
                    onceALoop = true;
                }
                if (popUpYpos < 40f)
                {
                    showMilePopUp = false;
                    popUpYpos = popUpYpos + 5f * Time.deltaTime;
                }
                else
                    showMilePopUp = true;
                if (!showMilePopUp)
                    GUI.DrawTexture(new Rect(LeanTweenManager.SharedInstance.btnRect[16].x, LeanTweenManager.SharedInstance.btnRect[16].y, 216f, 57f), popupText[2]);
                break;
            case 50:
                if (!onceALoop)
                    LeanTweenManager.SharedInstance.LeanTweens("PopUps");
                onceALoop = true;
                if (popUpYpos < 40f)
                {
                    showMilePopUp = false;
                    popUpYpos = popUpYpos + 10f * Time.deltaTime;
                }
                else
                    showMilePopUp = true;
                if (!showMilePopUp)
                    GUI.DrawTexture(new Rect(LeanTweenManager.SharedInstance.btnRect[16].x, LeanTweenManager.SharedInstance.btnRect[16].y, 205f, 26f), popupText[3]);
                break;
            default:
                onceALoop = false;
                popUpYpos = -40f;
                showMilePopUp = false;
                break;
        }
    }

    /// <summary>
    /// Draws timed popups during play. The tunnel-cross popup runs while its counter climbs to 70
    /// at 10 per second. Each colour-car achievement (over 50 cars) and the coins achievement (over
    /// 1000) shows for 50 units at 5 per second, then saves its flag as 1 so it never shows again.
    /// All of them share onceALoop2 and achivementCounter, so thresholds passed together all
    /// advance the same counter in one call.
    /// </summary>
    void acheivementCalculationFunction()
    {
        if (showTunnelCrossPopUp)
        {
            if (!onceALoop2)
                LeanTweenManager.SharedInstance.LeanTweens("PopUps");
            onceALoop2 = true;
            if (tunnelCrossCounter < 70f)
            {
                tunnelCrossCounter = tunnelCrossCounter + 10f * Time.deltaTime;
            }
            else
            {
                onceALoop2 = false;
                tunnelCrossCounter = 0f;
                showTunnelCrossPopUp = false;
            }
            GUI.DrawTexture(new Rect(LeanTweenManager.SharedInstance.btnRect[16].x, LeanTweenManager.SharedInstance.btnRect[16].y, 205f, 26f), popupText[3]);
        }
        // Counters advance by deltaTime on every GUI event, not once per frame, so 50 is reached
        // after 10 seconds of deltaTime summed across events.
        if (GreenCar.greenCarCount > 50 && !showAcheivementGreen)
        {
            achivementCounter = achivementCounter + 5f * Time.deltaTime;
            if (!onceALoop2)
                LeanTweenManager.SharedInstance.LeanTweens("AcheivementPopUp");
            onceALoop2 = true;
            if (achivementCounter < 50f)
            {
                try
                {
                    GUI.DrawTexture(new Rect(LeanTweenManager.SharedInstance.btnRect[17].x, LeanTweenManager.SharedInstance.btnRect[17].y, 342f, 57f), popupText[6]);
                }
                catch
                {
                }
            }
            else
            {
                onceALoop2 = false;
                achivementCounter = 0f;
                showAcheivementGreen = true;
                greenCount = 1;
                PlayerPrefs.SetInt("showAcheivementGreen", greenCount);
            }
        }
        if (RedCar.redCarCount > 50 && !showAcheivementRed)
        {
            if (!onceALoop2)
                LeanTweenManager.SharedInstance.LeanTweens("AcheivementPopUp");
            onceALoop2 = true;
            achivementCounter = achivementCounter + 5f * Time.deltaTime;
            if (achivementCounter < 50f)
            {
                try
                {
                    GUI.DrawTexture(new Rect(LeanTweenManager.SharedInstance.btnRect[17].x, LeanTweenManager.SharedInstance.btnRect[17].y, 342f, 57f), popupText[5]);
                }
                catch
                {
                }
            }
            else
            {
                onceALoop2 = false;
                achivementCounter = 0f;
                showAcheivementRed = true;
                redCount = 1;
                PlayerPrefs.SetInt("showAcheivementRed", redCount);
            }
        }
        if (OrangeCar.OrangeCarCount > 50 && !showAcheivementOrange)
        {
            achivementCounter = achivementCounter + 5f * Time.deltaTime;
            if (!onceALoop2)
                LeanTweenManager.SharedInstance.LeanTweens("AcheivementPopUp");
            onceALoop2 = true;
            if (achivementCounter < 50f)
            {
                try
                {
                    GUI.DrawTexture(new Rect(LeanTweenManager.SharedInstance.btnRect[17].x, LeanTweenManager.SharedInstance.btnRect[17].y, 342f, 57f), popupText[4]);
                }
                catch
                {
                }
            }
            else
            {
                onceALoop2 = false;
                achivementCounter = 0f;
                showAcheivementOrange = true;
                orangeCount = 1;
                PlayerPrefs.SetInt("showAcheivementOrange", orangeCount);
            }
        }
        // The coin count is the current run's, which a paid resurrection resets to 0.
        if (CoinScript.coinsCount > 1000 && !showAcheivementCoins)
        {
            achivementCounter = achivementCounter + 5f * Time.deltaTime;
            if (!onceALoop2)
                LeanTweenManager.SharedInstance.LeanTweens("AcheivementPopUp");
            onceALoop2 = true;
            if (achivementCounter < 50f)
            {
                GUI.DrawTexture(new Rect(LeanTweenManager.SharedInstance.btnRect[17].x, LeanTweenManager.SharedInstance.btnRect[17].y, 342f, 57f), popupText[9]);
            }
            else
            {
                onceALoop2 = false;
                achivementCounter = 0f;
                showAcheivementCoins = true;
                coinsAcheivementCount = 1;
                PlayerPrefs.SetInt("showAcheivementCoins", coinsAcheivementCount);
            }
        }
    }

    /// <summary>
    /// Loads persisted progress: coin wallet, high score, ad counter, stored power-up names, best
    /// miles, whether the intro was seen, achievement flags and whether the swipe tutorial was
    /// seen. A missing key is created with 0 or an empty string, so later reads find it.
    /// </summary>
    void Awake()
    {
        if (PlayerPrefs.HasKey("totalcoins"))
            totalcoins = PlayerPrefs.GetInt("totalcoins");
        else
            PlayerPrefs.SetInt("totalcoins", 0);
        if (PlayerPrefs.HasKey("HighScore_Key"))
            highScore = PlayerPrefs.GetInt("HighScore_key");
        else
            PlayerPrefs.SetInt("HighScore_Key", 0);
        if (PlayerPrefs.HasKey("SetAdds"))
            setAddNo = PlayerPrefs.GetInt("SetAdds");
        else
            PlayerPrefs.SetInt("SetAdds", 0);

        // Adds the stored power-up string whenever the key exists, including when it holds the
        // empty default written on an earlier launch.
        if (PlayerPrefs.HasKey("HelicopterKey"))
            powerUpsList.Add(PlayerPrefs.GetString("HelicopterKey"));
        else
            PlayerPrefs.SetString("HelicopterKey", string.Empty);

        if (PlayerPrefs.HasKey("GunKey"))
            powerUpsList.Add(PlayerPrefs.GetString("GunKey"));
        else
            PlayerPrefs.SetString("GunKey", string.Empty);

        if (PlayerPrefs.HasKey("BoxingPunch"))
            powerUpsList.Add(PlayerPrefs.GetString("BoxingPunch"));
        else
            PlayerPrefs.SetString("BoxingPunch", string.Empty);

        if (PlayerPrefs.HasKey("bestMiles"))
            bestmiles = PlayerPrefs.GetInt("bestMiles");
        else
            PlayerPrefs.SetInt("bestMiles", 0);

        if (PlayerPrefs.HasKey("counterZeroStatus"))
            counterZeroValue = PlayerPrefs.GetInt("counterZeroStatus");
        else
            PlayerPrefs.SetInt("counterZeroStatus", 0);

        if (PlayerPrefs.HasKey("showAcheivementGreen"))
            greenCount = PlayerPrefs.GetInt("showAcheivementGreen");
        else
            PlayerPrefs.SetInt("showAcheivementGreen", 0);

        if (PlayerPrefs.HasKey("showAcheivementRed"))
            redCount = PlayerPrefs.GetInt("showAcheivementRed");
        else
            PlayerPrefs.SetInt("showAcheivementRed", 0);

        if (PlayerPrefs.HasKey("showAcheivementOrange"))
            orangeCount = PlayerPrefs.GetInt("showAcheivementOrange");
        else
            PlayerPrefs.SetInt("showAcheivementOrange", 0);

        if (PlayerPrefs.HasKey("showAcheivementCoins"))
            coinsAcheivementCount = PlayerPrefs.GetInt("showAcheivementCoins");
        else
            PlayerPrefs.SetInt("showAcheivementCoins", 0);


        if (PlayerPrefs.HasKey("swipeDetailStatus"))
            swipeCount = PlayerPrefs.GetInt("swipeDetailStatus");
        else
            PlayerPrefs.SetInt("swipeDetailStatus", 0);


        // The HUD coin counter starts equal to the saved wallet; GameOver_State copies it back
        // into totalcoins when the run ends.
        tempCoinsCollected = PlayerPrefs.GetInt("totalcoins");



        // A saved 1 means the achievement popup was already shown, so
        // acheivementCalculationFunction skips it.
        if (orangeCount == 1)
            showAcheivementOrange = true;

        if (redCount == 1)
            showAcheivementRed = true;

        if (greenCount == 1)
            showAcheivementGreen = true;

        if (coinsAcheivementCount == 1)
            showAcheivementCoins = true;

        if (swipeCount == 1)
            onlyOnceLoop = true;
    }
	
    /// <summary>
    /// Start order matters: Load_Objects must run before Load_Road2_Position, CheckSoundInfo, init
    /// and loadRenderers, which all use the objects it finds. init sets CutClipState before
    /// loadRenderers, which may switch straight to Sub_Menu_State, so swapping them would lose that
    /// switch.
    /// </summary>
    void Start()
    {
		RenderSettings.skybox = sunnySkyBox;
        achivementCounter = 0f;
        restartStatus = false;
        onlyonce2 = false;
        pausePrss = false;
        showTunnelCrossPopUp = false;
        hitEffectOver = false;
        fadeSpeed = 0.2f;
        drawDepth = -1000;
        alpha = 1f;
        fadeDir = -1;
        ypos1 = 600;
        // Load_Textures also starts the intro music and the skid sound.
        Load_Textures();
        Load_GuiStyle();
        Load_Objects();
        Load_Prefabs();
        Load_Road2_Position();
        CheckSoundInfo();
        init();
        loadRenderers();
        InitCoinValues();
        loadingWidth = 0;
		SpaceBtnClick = SpaceStates.SpacedefaultState;
		// Child 4 is the object that the snow branch of generateObstacles turns on, so play starts
		// without it.
		transform.GetChild(4).gameObject.SetActive(false);
    }

    /// <summary>
    /// Prepares the first run: it disables car control until the countdown ends, halves the car's
    /// Rotate animation speed and sets the lane tables, tunnel-count choices and asteroid pair
    /// positions. Button_Clicked starts at CutClipState, in which OnGUI draws nothing.
    /// </summary>
    void init()
    {
        width1 = 200;
        car.GetComponent<ThirdPersonController>().enabled = false;
        car.GetComponent<ThirdPersonCamera>().enabled = false;
        car.GetComponent<Car_Script>().enabled = false;
        // This multiplies the current speed, so each run of init halves the Rotate animation speed
        // relative to its value at that time.
        car.transform.GetChild(0).animation["Rotate"].normalizedSpeed = car.transform.GetChild(0).animation["Rotate"].normalizedSpeed * 0.5f;
		powerUpXpos[0] = 0;
        powerUpXpos[1] = 4;
        powerUpXpos[2] = 8;
        generationCount[0] = 2;
        generationCount[1] = 3;
        generationCount[2] = 5;
        generationCount[3] = 8;
		meteroidPos[0]=0;
		meteroidPos[1]=4;
		meteroidPos[2]=8;
		obstacleRange=1;
		leftAlign=0;
		rightAlign=8;
        Button_Clicked = Game_States.CutClipState;
    }

    /// <summary>
    /// Bracket strings matched against totalCoinsPopUp's result; each entry must equal a return
    /// value exactly for the resurrection offer to work. Called once from Start.
    /// </summary>
    void InitCoinValues()
    {
        coinValuesList.Add("0to100");
        coinValuesList.Add("100to200");
        coinValuesList.Add("200to300");
        coinValuesList.Add("300to400");
        coinValuesList.Add("400to500");
        coinValuesList.Add("500");
    }

    /// <summary>
    /// Places road2 300 units beyond road1; newRoadConstruction keeps this 300-unit spacing as the
    /// two segments leapfrog.
    /// </summary>
    void Load_Road2_Position()
    {
        road2.transform.position= new Vector3(road2.transform.position.x, 0.1f, road1.transform.position.z+300);
    }

    /// <summary>
    /// Adjusts the GUIStyles assigned in the Inspector: font sizes and colours for text, and normal
    /// and pressed backgrounds loaded from Resources for each button. A missing texture loads as
    /// null and leaves that state without a background.
    /// </summary>
    void Load_GuiStyle()
    {
        timmer_style.fontSize = 25;
        timmer_style.normal.textColor = Color.white;

        levelUpStyle.fontSize = 30;
        levelUpStyle.normal.textColor = Color.white;
        levelUpStyle.fontStyle = FontStyle.Bold;

        dangerStyle.fontSize = 26;
        dangerStyle.normal.textColor = Color.white;
        dangerStyle.fontStyle = FontStyle.Bold;
        dangerStyle.alignment = TextAnchor.MiddleCenter;

        readyStyle.normal.textColor = Color.white;
        readyStyle.fontStyle = FontStyle.BoldAndItalic;
        readyStyle.fontSize = 30;

        resurrectionTextStyle.normal.textColor = Color.white;
        resurrectionTextStyle.fontStyle = FontStyle.Bold;
        resurrectionTextStyle.fontSize = 25;

        pauseStyle.normal.background = Resources.Load("Textures/UI/PauseButton") as Texture2D;
        pauseStyle.active.background = Resources.Load("Textures/UI/PauseButton_Press") as Texture2D;

        continueStyle.normal.background = Resources.Load("Textures/UI/Continue") as Texture2D;
        continueStyle.active.background = Resources.Load("Textures/UI/Continue_Press") as Texture2D;

        restartStyle.normal.background = Resources.Load("Textures/UI/Restart") as Texture2D;
        restartStyle.active.background = Resources.Load("Textures/UI/Restart_Press") as Texture2D;

        menuStyle.normal.background = Resources.Load("Textures/UI/Menu") as Texture2D;
        menuStyle.active.background = Resources.Load("Textures/UI/Menu_Press") as Texture2D;

        leaderboardStyle.normal.background = Resources.Load("Textures/UI/LeaderBoard") as Texture2D;
        leaderboardStyle.active.background = Resources.Load("Textures/UI/LeaderBoard_Press") as Texture2D;

        achievementStyle.normal.background = Resources.Load("Textures/UI/Acheivements") as Texture2D;
        achievementStyle.active.background = Resources.Load("Textures/UI/Acheivements_Press") as Texture2D;

        facebookStyle.normal.background = Resources.Load("Textures/UI/submit miles_1") as Texture2D;
        facebookStyle.active.background = Resources.Load("Textures/UI/submit miles_2") as Texture2D;

        resurrectYesBtn.normal.background = Resources.Load("Textures/UI/yes_1") as Texture2D;
        resurrectYesBtn.active.background = Resources.Load("Textures/UI/yes_2") as Texture2D;

        resurrectNoBtn.normal.background = Resources.Load("Textures/UI/no_1") as Texture2D;
        resurrectNoBtn.active.background = Resources.Load("Textures/UI/no_2") as Texture2D;
		
		payBtnStyle.normal.background = Resources.Load("Textures/UI/pay_1") as Texture2D;
        payBtnStyle.active.background = Resources.Load("Textures/UI/pay_2") as Texture2D;
    }

    /// <summary>
    /// Finds scene objects by name. GameObject.Find only returns active objects, so each one has to
    /// be found while it is still active. Tunnels 1 and 2 are hidden right after lookup, and the
    /// neon, snow and desert objects are hidden later in CheckSoundInfo.
    /// </summary>
    void Load_Objects()
    {
        road1 = GameObject.Find("Road1");
        road2 = GameObject.Find("Road2");
        camera2d = GameObject.Find("Main Camera");
        car = GameObject.Find("Car");
        road1Child = road1.transform.GetChild(1).gameObject;
        road2Child = road2.transform.GetChild(1).gameObject;
        road1child0 = road1.transform.GetChild(0).gameObject;
        road2Child0 = road2.transform.GetChild(0).gameObject;
        tunnel1 = GameObject.Find("Tunnel1");
        tunnel2 = GameObject.Find("Tunnel2");
        tunnel3 = GameObject.Find("Tunnel3");
        tunnel4 = GameObject.Find("Tunnel4");
        // Deactivated only after the lookup above; Reset_Game and the tunnel code toggle them
        // through these cached references.
        tunnel1.SetActive(false);
        tunnel2.SetActive(false);
        roadpos = road1.transform.position.y;
        police = GameObject.Find("Police");
        // Police start position, restored on every restart so the chase begins from the same spot.
        policePos = police.transform.position;
        police2 = GameObject.Find("Police2");
        neonTunnel1=GameObject.Find("zNeon_Tunnel1");
		spaceTunnelCollider1=GameObject.Find("zspaceTunnelCollider1");
		spaceTunnelCollider2=GameObject.Find("zspaceTunnelCollider2");
		snowLevel1=GameObject.Find("ztSnow1");
		snowLevel2=GameObject.Find("ztSnow2");
		desertLevel1=GameObject.Find("ztDesert1");
		desertLevel2=GameObject.Find("ztDesert2");				
    }

    /// <summary>
    /// Loads car-group, train and power-up prefabs from Resources by numbered names; the loop
    /// bounds must match the number of assets and the array sizes.
    /// </summary>
    void Load_Prefabs()
    {
        for (int i = 0; i < 11; i++)
        {
            Group[i] = Resources.Load("Prefabs/Car_Group" + (i + 1)) as GameObject;
        }
        for (int i = 0; i < 6; i++)
        {
            trainPattern[i] = Resources.Load("Prefabs/trainPattern" + (i + 1)) as GameObject;
        }
        helicopterPowerUp = Resources.Load("Prefabs/HelicopterPowerUp") as GameObject;
        gunPowerUp = Resources.Load("Prefabs/GunPowerUp") as GameObject;
        boxingPunchPowerUp = Resources.Load("Prefabs/BoxingPunchPowerUp") as GameObject;
		obstacleCubes[0]=Resources.Load("Prefabs/Asteroid") as GameObject;
		obstacleCubes[1]=Resources.Load("Prefabs/Asteroid2") as GameObject;
		obstacleCubes[2]=Resources.Load("Prefabs/Asteroid3") as GameObject;
		obstacleCubes[3]=Resources.Load("Prefabs/BlueCube") as GameObject;
    }

    /// <summary>
    /// Spawns one of the first four car groups on the centre lane x 4, offset ahead along z and up
    /// or down by height from the given road. A y rotation of -360 is the same as no rotation.
    /// </summary>
    void generateInitObstacle(GameObject roadtype, int i, float height)
    {
        Instantiate(Group[Random.Range(0, 4)], new Vector3(4.0f, roadtype.transform.position.y + height, roadtype.transform.position.z +i), Quaternion.Euler(0, -360, 0));
    }

    /// <summary>
    /// Loads HUD, popup, tip and loader textures from Resources and starts the intro music and the
    /// intro skid sound on child 0 when those sounds are enabled.
    /// </summary>
    void Load_Textures()
    {
		network=Resources.Load("Textures/UI/networkpopup")as Texture2D;
		submitLedrbrdPopUp=Resources.Load("Textures/UI/submitted on leaderboards")as Texture2D;
		resurrectBg=Resources.Load("Textures/UI/bg")as Texture2D;
		Main_bg = Resources.Load("Textures/Temperory/check-cab") as Texture2D;
		loader_bg=Resources.Load("Textures/UI/loading_bg")as Texture2D;
		heliLifeBarFill=Resources.Load("Textures/UI/hud/healthbar")as Texture2D;
		heliLifeBarEmpty=Resources.Load("Textures/UI/healthBar")as Texture2D;
		highScoreBg=Resources.Load("Textures/UI/Highscore")as Texture2D;
		scoreBg=Resources.Load("Textures/UI/Score")as Texture2D;
		fake=Resources.Load("Textures/Temperory/madcar_hud")as Texture2D;
		timmerBg=Resources.Load("Textures/UI/Timer")as Texture2D;
		pausedLabel=Resources.Load("Textures/UI/GamePause")as Texture2D;
		deemedBg=Resources.Load("Textures/UI/BackScreen")as Texture2D;
		gameOverBg=Resources.Load("Textures/UI/GameOver_Main")as Texture2D;
		goTextures=Resources.Load("Textures/UI/Go")as Texture2D;
		dangerAheadTexture=Resources.Load("Textures/UI/DangerAhead")as Texture2D;
		healthBarEmpty=Resources.Load("Textures/UI/hud/healthbox")as Texture2D;
		healthCarPic=Resources.Load("Textures/UI/hud/carhealth")as Texture2D;
		speedOMeter=Resources.Load("Textures/UI/hud/speedometer")as Texture2D;
		coinsBar=Resources.Load("Textures/UI/hud/coincollected")as Texture2D;
		restartBar=Resources.Load("Textures/UI/timeleft")as Texture2D;
		loadingBar=Resources.Load("Textures/UI/loading_screen/loadingbar")as Texture2D;
		tips[0] = Resources.Load("Textures/UI/tip01") as Texture2D;
		tips[1] = Resources.Load("Textures/UI/tip02") as Texture2D;
		tips[2] = Resources.Load("Textures/UI/tip03") as Texture2D;
		tips[3] = Resources.Load("Textures/UI/tip04") as Texture2D;
		tips[4] = Resources.Load("Textures/UI/tip05") as Texture2D;
		tips[5] = Resources.Load("Textures/UI/tip06") as Texture2D;
		swipePng=Resources.Load("Textures/UI/Swipe")as Texture2D;
        // UIScript.backgroundMusic true means music is off, matching CheckSoundInfo, so the intro
        // music plays only when it is false.
        if (!UIScript.backgroundMusic)
        {
            audio.clip = startSceneAudio;
            audio.Play();
        }
		if(!UIScript.internalSound)
		{
			transform.GetChild(0).audio.clip=introCarSkid;
			transform.GetChild(0).audio.Play();
		}
		gameOverCar=Resources.Load("Textures/UI/car")as Texture2D;
		revivelifetext=Resources.Load("Textures/UI/total coins")as Texture2D;
		coinstext=Resources.Load("Textures/UI/coins_text")as Texture2D;
		doyoucontinuetext=Resources.Load("Textures/UI/douwant")as Texture2D;
		skipLevelText=Resources.Load("Textures/UI/to skip the")as Texture2D;
		coinBox=Resources.Load("Textures/UI/coin box")as Texture2D;
    }

    void loadRenderers()
	{
		tunnel1Rendr= tunnel1.GetComponent<MeshRenderer>();
        tunnel2Rendr = tunnel2.GetComponent<MeshRenderer>();      
		tunnel3Rendr= tunnel3.GetComponent<MeshRenderer>();
        tunnel4Rendr = tunnel4.GetComponent<MeshRenderer>();
        neonTunnel1Rendr=neonTunnel1.GetComponent<MeshRenderer>();
		spaceTunnel1Box=spaceTunnelCollider1.GetComponent<BoxCollider>();
		spaceTunnel2Box=spaceTunnelCollider2.GetComponent<BoxCollider>();
        if (counterZeroValue == 0)
        {
            car2 = GameObject.Find("Car2");
            car2.GetComponent<DummyCarscript>().enabled = true;
            car2.GetComponent<ThirdPersonController>().enabled = true;
        }
        else
        {
            // car2 is found before it is deactivated, because GameObject.Find cannot see inactive
            // objects and whenGameResurrect and delayAccident toggle it later.
            car2 = GameObject.Find("Car2");
            car2.GetComponent<ThirdPersonController>().enabled = false;
            car2.GetComponent<DummyCarscript>().enabled = false;
            car2.SetActive(false);
            Button_Clicked = Game_States.Sub_Menu_State;
        }
    }

    /// <summary>
    /// Applies the sound settings: the music source on this object and the effect sources on
    /// children 0 to 2 are muted when the matching UIScript flag is true. It also hides the neon
    /// tunnel and the snow and desert scenery until a level turns them on.
    /// </summary>
    void CheckSoundInfo()
    {
        if (UIScript.backgroundMusic)
        {
            audio.mute = true;
        }
        else
        {
            audio.mute = false;
        }

        if (UIScript.internalSound)
        {
            transform.GetChild(0).audio.mute = true;
            transform.GetChild(1).audio.mute = true;
            transform.GetChild(2).audio.mute = true;
        }
        else
        {
            transform.GetChild(0).audio.mute = false;
            transform.GetChild(1).audio.mute = false;
            transform.GetChild(2).audio.mute = false;
        }

        neonTunnel1.SetActive(false); 
		snowLevel1.SetActive(false);
		snowLevel2.SetActive(false);
		desertLevel1.SetActive(false);
		desertLevel2.SetActive(false);
    }

    /// <summary>
    /// Latches the back key, or the left arrow in the editor, into backKeyPress. ActualIngame_State
    /// turns it into a pause, and continuing, the menu button or Reset_Game clears it.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) || (Application.isEditor && Input.GetKeyDown(KeyCode.LeftArrow)))
        {
            if (!backKeyPress)
            {
                backKeyPress = true;
            }
        }
    }

    /// <summary>
    /// Runs for every GUI event; each case below is one screen. Work done here repeats on every
    /// event unless a flag guards it.
    /// </summary>
    void OnGUI()
    {
        // Scales the 640x960 layout to the real screen. Example: on 1080x1920 the scale is 1.6875
        // by 2, so a 200-wide rectangle draws 337.5 pixels wide.
        GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(Screen.width / 640f, Screen.height / 960f, 1));
        switch (Button_Clicked)
        {
            case Game_States.CutClipState:
                break;

            // One-shot pre-race setup: it disables car scripts, places the car and both roads at
            // their start positions 300 apart, stamps currentTime2 for the countdown and moves on
            // to Ingame_State.
            case Game_States.Sub_Menu_State:
                ready = false;
                currentTime2 = Time.time;
                car.GetComponent<Car_Script>().enabled = false;
                car.GetComponent<CarOnGUI>().enabled = false;
                car.GetComponent<ThirdPersonController>().enabled = false;
                car.GetComponent<ThirdPersonCamera>().enabled = false;
                Button_Clicked = Game_States.Ingame_State;
                car.transform.position = new Vector3(4.0f, 1.3f, -2852.598f);
                road1.transform.position = new Vector3(4.0f, 0.1f, -2710);
                road2.transform.position = new Vector3(4.0f, 0.1f, -2410);
                break;

            // Countdown screen. It draws the swipe hint during the tutorial, plays the intro
            // animation and schedules the first car group once, shows 3, 2, 1 and Go, and moves to
            // ActualIngame_State once ready is set outside space.
            case Game_States.Ingame_State:
                if (swipeCount == 1)
                    onlyOnceLoop = true;
                if(inInvokeGo)
				{
					GUI.DrawTexture(new Rect(-50, -100f, 768f, 1024f), swipePng);	
				}
                // Seconds since currentTime2; whenGameOver saves this as "gamePlayTime".
                gamePlayTime = (int)(Time.time - currentTime2);
                if (!ready && !inInvokeGo)
                {
                    if (readyCounter > 0)
                    {
                        if (!onlyOnce)
                        {
                            animation.Play();
                            Invoke("InitObstacleDelay", 1.0f);
                            onlyOnce = true;
                        }
                        
                        car.GetComponent<CarOnGUI>().enabled = true;
                        // Example: 2.5 s after currentTime2 gives (int)3.5 = 3, which loads the
                        // texture named "3"; at 5 and 4 nothing is drawn, and 0 shows Go.
                        readyCounter = (int)(6 - (Time.time - currentTime2));
                        if (readyCounter < 4)
                        {
                            oneTwoThreeTextures = Resources.Load("Textures/UI/" + readyCounter) as Texture2D;
                            GUI.DrawTexture(new Rect(220, 250, 200, 200), oneTwoThreeTextures);
                        }
                    }
                    // ReadyandGo runs 0.8 s after Go appears and either starts the swipe tutorial
                    // or sets ready.
                    if (readyCounter == 0)
                    {
                        GUI.DrawTexture(new Rect(220, 250, 200, 200), goTextures);
                        Invoke("ReadyandGo", 0.8f);
                    }
                }
                else
                    if (!inInvokeGo&&!inSpaceLevel)
                    {
                        // Only reached once ready is true and the tutorial has ended.
                        Button_Clicked = Game_States.ActualIngame_State;
                    }
                break;

            // Live play: one-time music and control setup, tunnel music handling, pause detection,
            // space-section update, then the HUD and road work on every event.
            case Game_States.ActualIngame_State:
                // audioPlayOnce2 makes this setup run once per run; road_pos clears it for the
                // next run.
                if (!audioPlayOnce2)
                {
                    onceALoop2 = false;
                    car.GetComponent<CarOnGUI>().enabled = false;
                    car.GetComponent<ThirdPersonController>().enabled = true;
                    car.GetComponent<ThirdPersonCamera>().enabled = true;
                    if (!UIScript.backgroundMusic)
                    {
                        audio.clip = ingameBgAudio;
                        audio.Play();
                    }
                    audioPlayOnce2 = true;
					_currGamePlayTime = 0f;
                }
				
				// OnGUI runs for each GUI event, at least twice a frame; play time counts once, at the repaint.
				if (Event.current.type == EventType.Repaint)
					_currGamePlayTime += Time.deltaTime;
				
                // While any tunnel renderer is on, tunnelDisplay records it. After all tunnels are
                // off, the block guarded by audioPlayOnce4 (which GenerateTrain clears) restores
                // the normal music once and shows the tunnel-cross popup if a tunnel was just
                // passed.
                if (tunnel1Rendr.enabled || tunnel2Rendr.enabled || tunnel3Rendr.enabled || tunnel4Rendr.enabled)
                {
                    tunnelDisplay = true;
                }
                else if (!audioPlayOnce4)
                {
                    if (!UIScript.backgroundMusic)
                    {
                        audio.clip = ingameBgAudio;
                        audio.Play();
                    }
                    audioPlayOnce4 = true;
                    audioPlayOnce3 = false;
                    if (tunnelDisplay)
                    {
                        onceALoop2 = false;
                        showTunnelCrossPopUp = true;
                    }
                    tunnelDisplay = false;
                    tunnelCrossCounter = 0.0f;
				}
								
                // Pause can come from the button, the back key or an application pause, through
                // pauseKeyPress. onlyonce2 stops a held key flag from retriggering until Continue
                // clears it. The space section stays in this state with pauseStatus set, so
                // pausePopUp is drawn at the end of this case.
                if (SpaceBtnClick != SpaceStates.SpaceGameoverState && pauseStatus == false)
                {
                    if (GUI.Button(new Rect(560, 0, 80, 80), "", pauseStyle) || (backKeyPress && onlyonce2 == false) || (pauseKeyPress && onlyonce2 == false))
                    {
						AdmobAdapter.Instance.ShowInterstitial();
                        pausePrss = true;
                        if (!UIScript.internalSound)
                        {
                            transform.GetChild(0).audio.mute = true;
                            transform.GetChild(1).audio.mute = true;
                            transform.GetChild(2).audio.mute = true;
                        }
                        LeanTweenManager.SharedInstance.LeanTweens("PauseState");
                        if (!UIScript.backgroundMusic)
                        {
                            audio.mute = true;
                            audio.Play();
                        }
                        car.GetComponent<CarOnGUI>().enabled = false;
                        car.GetComponent<ThirdPersonController>().enabled = false;
                        car.GetComponent<ThirdPersonCamera>().enabled = false;
                        ThirdPersonController.v = 0f;

						if(!inSpaceLevel)
						{
                        Button_Clicked = Game_States.Pause_State;
						}
						else
						{
						pauseStatus = true;
						}
                        onlyonce2 = true;
                        // The freeze (timeScale 0) comes 1 s of scaled time later; Continue,
                        // Restart and Menu cancel it if pressed first.
                        Invoke("pauseState", 1.0f);
                    }
                }
				
				if(inSpaceLevel)
				{
				spaceLevelFunction();
				}
				 
				
                // Runs on every event, in this order: popups, road recycling, the coin HUD, health
                // bar and blink, then distance and speed, with the pause popup last so it draws on
                // top.
                acheivementCalculationFunction();
                newRoadConstruction();
                CheckCoins();
				// The health bar is hidden while the space loader covers the screen.
				if(SpaceBtnClick!=SpaceStates.SpaceLoadingState)
				{
					showHealthBar();
				}
                

                // Below 70 the fill starts blinking every 0.4 s; above 70 it stops. At exactly 70
                // neither branch runs, so the current blink state stays.
                if (width1 < 70 && !onceALoop3)
                {
                    InvokeRepeating("healthBarBlink", 0, 0.4f);
                    onceALoop3 = true;
                }
                else if (width1 > 70 && onceALoop3)
                {
                    CancelInvoke("healthBarBlink");
                    healthBlinkFlag = false;
                    onceALoop3 = false;
                }
				
                carDistance();
                if (pauseStatus == true)
                {
                    pausePopUp();
                }
                break;

            // Crash screen. The audioPlayOnce guard runs setup once per crash: camera shake
            // through DOTween, vibration, saving the run's coins, deciding on resurrection and
            // starting the crash sequence.
            case Game_States.GameOver_State:
                if (!audioPlayOnce)
                {
                    Camera.main.transform.DOShakePosition(2f, new Vector3(0.6f, 0.6f, 0.6f), 10, 90f, false);
                    Handheld.Vibrate();
                    CancelInvoke("healthBarBlink");
                    // The HUD counter becomes the saved wallet here, including coins collected or
                    // spent in this run.
                    totalcoins = tempCoinsCollected;
                    PlayerPrefs.SetInt("totalcoins", totalcoins);
                    // Must run before whenGameOver, because whenGameOver and the delayAccident
                    // call it schedules branch on resurrectionPopUp.
                    resurectionPopUpFunction(totalCoinsPopUp(totalcoins), false);
                    whenGameOver();
                    audioPlayOnce = true;
                }
                if (CarBumperScript.gravelHit)
                {
                    CarBumperScript.gravelHit = false;
                    CarBumperScript.car.animation.Play("Standing");
                }
                if (showGameOverPopUp && !resurrectionPopUp)
                {
                    gameOverPopUp();
                }
                if (resurrectionPopUp)
                {
                    resurrectionPopUpDisplay();
                }
                // hitEffectOver starts a fade from alpha 1 to 0 at fadeSpeed 0.2, which takes 5
                // seconds of deltaTime summed across events. At 0 it sets addShowOnce, which
                // gameOverPopUp uses to update best miles once.
                if (hitEffectOver)
                {
                    alpha += fadeDir * fadeSpeed * Time.deltaTime;
                    alpha = Mathf.Clamp01(alpha);
                    GUI.color = new Color(1, 1, 1, alpha);
                    GUI.DrawTexture(new Rect(0, 0, 640, 960), fadeTexture);
                    if (alpha <= 0)
                    {
                        hitEffectOver = false;
                        addShowOnce = true;
                    }
                }
                break;

            case Game_States.Settings_State:
                GUI.DrawTexture(new Rect(0, 0, 960, 640), Main_bg);
                if (GUI.Button(new Rect(750, 500, 100, 75), "Back"))
                {
                    audio.Play();
                    Button_Clicked = Game_States.Main_Menu_State;
                }
                break;

            case Game_States.Pause_State:
                pausePopUp();
                break;

            // Loader screen. loadingWidth grows by 1 per GUI event up to 410. Reset_Game is
            // evaluated first in the condition and always returns true, so it runs on every event
            // here, and the branch depends only on loadingWidth.
            case Game_States.Loading_State:
                if (showLoader)
                {
                    audio.mute = true;
                    transform.GetChild(0).audio.mute = true;
                    transform.GetChild(1).audio.mute = true;
                    transform.GetChild(2).audio.mute = true;
                    GetComponent<SpriteGUI1>().enabled = true;
                    GUI.DrawTexture(new Rect(0, 0, 640, 960), loader_bg);
                    if (loadingWidth < 410)
                        loadingWidth ++;
                    // randomTextOnLoad is set with Random.Range(0, 6) before loading starts, so it
                    // always indexes one of the six tips.
                    GUI.DrawTexture(new Rect(165, 150, 310, 57), tips[randomTextOnLoad]);
                    // Restart goes to road_pos and a new countdown in this scene; the menu path
                    // reloads scene 0 instead.
                    if (Reset_Game()&&loadingWidth>=410)
                    {
                        if (!menuPressed)
                        {
                            	road_pos();
							 loadingWidth=0;
                        }
                        else
                        {
                            Application.LoadLevel(0);
                            menuPressed = false;
                        }

                    }
                }
                break;
        }
    }
	/// <summary>
	/// Called every 0.4 s by InvokeRepeating while health is low. Each call flips healthBlinkFlag,
	/// which makes showHealthBar skip the fill on alternate calls, and starts the warning sound on
	/// child 5 if it is not already playing outside space.
	/// </summary>
	void healthBarBlink()
	{	
		if(!transform.GetChild(5).audio.isPlaying && !inSpaceLevel)
		transform.GetChild(5).audio.Play();
		if (healthBlinkFlag==false)
		{
			healthBlinkFlag = true;
		}
		else if (healthBlinkFlag == true)
		{
			healthBlinkFlag = false;	
		}
	}

    /// <summary>
    /// Stops the car, saves the play time, spawns the explosion, plays the blast sound, disables
    /// car input and resets Car_Script's speed values. delayAccident runs 0.5 s later.
    /// </summary>
    void whenGameOver()
    {
        ThirdPersonController.v = 0f;
        ThirdPersonController.walkSpeed = 0f;
        PlayerPrefs.SetInt("gamePlayTime", gamePlayTime);
        // Without a resurrection offer the music clip is cleared; with one it is only muted, so
        // Yes in resurrectionPopUpDisplay can unmute it.
        if (!resurrectionPopUp)
        {
            audio.clip = null;
        }
        else
        {
            audio.mute = true;
        }
        Instantiate(ThirdPersonController.explosionTemp, new Vector3(car.transform.position.x, car.transform.position.y, car.transform.position.z + 1.0f), transform.rotation);
        if (!UIScript.internalSound)
        {
            transform.GetChild(0).audio.clip = madCarBlastAudio;
            transform.GetChild(0).audio.Play();
        }
        Invoke("delayAccident", 0.5f);
        car.GetComponent<CarOnGUI>().enabled = false;
        car.GetComponent<ThirdPersonController>().enabled = false;
        car.GetComponent<ThirdPersonCamera>().enabled = false;
        Car_Script.speedUp = false;
        Car_Script.carSpeed = 0f;
        Car_Script.speedUpTime = 1.0f;
        car.transform.GetChild(3).GetComponent<MeshRenderer>().enabled = false;
    }

    /// <summary>
    /// One link of the asteroid chain: it advances the wave count and spawns the next wave, which
    /// schedules this method again.
    /// </summary>
    void delayObstacle()
    {
		generateCount++;
	generateSpaceObstacle(generateCount);
	}
	
	void delayAccident()
    {
        // snowAndDesertFlag is set by generateObstacles while the snow or desert stretch is
        // active.
        if (!ThirdPersonController.trainMode && !snowAndDesertFlag)
        {
            if (TunnelSpaceCollider.spaceCount != 1)
            {
                car2.SetActive(true);
            }
            if (!resurrectionPopUp)
            {
                road1.SetActive(false);
                road2.SetActive(false);
            }
            PoliceAnimationPlay.animationPlay = true;
        }
        else
        {
            // The main-menu tween runs only when no resurrection is offered, so the two popups do
            // not animate together.
            showGameOverPopUp = true;
            if (!SharedInstance.resurrectionPopUp)
                LeanTweenManager.SharedInstance.LeanTweens("MAINMENU");
        }
        Invoke("delayLeaderBoard", 0.5f);
    }

    void delayLeaderBoard()
    {
    }

    void InitObstacleDelay()
    {
		generateInitObstacle(road1, 20, 1);
    }
	
    /// <summary>
    /// Called with the road that was reached and the name of its checkpoint collider. It resets
    /// camera tilt and time scale. Once the checkpoint count reaches the chosen target, it turns
    /// the road ahead into a tunnel; otherwise it spawns a car group for the current scenery.
    /// </summary>
    public void generateObstacles(GameObject roadType, string colliderName)
    {
        transform.rotation = Quaternion.Euler(20f, 0f, 0f);
        Car_Script.cameraRotation = 0.0f;
        Time.timeScale = 1f;
        // Chooses once per tunnel cycle how many checkpoints (2, 3, 5 or 8) come before the next
        // tunnel; generateTrainPosOnce clears when a tunnel is placed.
        if (!generateTrainPosOnce)
        {
            generateTrainPos = generationCount[Random.Range(0,4)];
            generateTrainPosOnce = true;
        }
		
        // loopOnce3 blocks a second tunnel until a car group has been spawned, which clears it.
        if (CheckPoint_Script.checkPointCount >= generateTrainPos && !loopOnce3)
        {
           // CheckPoint1 belongs to road1, so road2, the segment ahead, is stripped of its scenery
           // and becomes the tunnel.
           if (colliderName == "CheckPoint1")
            {	
                road2Child0.SetActive(false);
                road2Child.SetActive(false);
				snowLevel2.SetActive(false);
				desertLevel2.SetActive(false);
                // Random.Range(1, 4) gives 1, 2 or 3: 1 is a full tunnel object, 2 only turns on
                // tunnel4's renderer, and 3 is the neon tunnel into space.
                tunnelType= Random.Range(1, 4);
				switch(tunnelType)
				{
					case 1:
					tunnel2.SetActive(true);
					tunnel2Rendr.enabled = true;
					road2.transform.position = new Vector3(road2.transform.position.x, 0.1f, road1.transform.position.z + 300f);
					break;
					case 2:
					tunnel4Rendr.enabled = true;
					break; 
					case 3:
					// Each space tunnel adds 20 seconds to the space timer while it is 40 or less,
					// so it goes 0, 20, 40, 60 and then stays at 60.
					if(clockTime<=40)
					{
					clockTime+=20;
					}
					spaceTunnel2Box.enabled=true;
					TunnelSpaceCollider.onlyOnce=false;
					TunnelSpaceCollider.inSpaceMode=false;
					neonTunnel1.SetActive(true);
					neonTunnel1.transform.position = new Vector3(neonTunnel1.transform.position.x, neonTunnel1.transform.position.y, road2.transform.position.z + 0.3f);
					// Stores a z 299.5 beyond the neon tunnel for TunnelSpaceCollider, roughly one
					// road length of 300 ahead.
					TunnelSpaceCollider.resetNeonTunnelPosition = neonTunnel1.transform.position.z + 299.5f;			
					break; 
				}
            }

           // Same as the CheckPoint1 branch with the roads swapped: road1 is ahead, and tunnels 1
           // and 3 are used.
           if (colliderName == "CheckPoint2")
            {
                road1child0.SetActive(false);
                road1Child.SetActive(false);	
				snowLevel1.SetActive(false);
				desertLevel1.SetActive(false);			
                tunnelType = Random.Range(1, 4);
				switch(tunnelType)
				{
					case 1:
					tunnel1.SetActive(true);
					tunnel1Rendr.enabled = true;
					road1.transform.position = new Vector3(road1.transform.position.x, 0.1f, road2.transform.position.z + 300f);
					break;
					case 2:
					tunnel3Rendr.enabled = true;
					break; 
					case 3:
					if(clockTime<=40)
					{
					clockTime+=20;
					}
					spaceTunnel1Box.enabled=true;
					TunnelSpaceCollider.onlyOnce=false;
					TunnelSpaceCollider.inSpaceMode=false;
					neonTunnel1.SetActive(true);				
					neonTunnel1.transform.position= new Vector3(neonTunnel1.transform.position.x, neonTunnel1.transform.position.y, road1.transform.position.z + 0.3f);
					TunnelSpaceCollider.resetNeonTunnelPosition = neonTunnel1.transform.position.z + 299.5f;			
					break; 	
				}
            }
            // rotateCamera marks that a tunnel is coming; newRoadConstruction builds tunnels while
            // it is set, and the car-group spawns below are skipped.
            rotateCamera = true;
            CheckPoint_Script.checkPointCount = 0;
            generateTrainPosOnce = false;
            loopOnce3 = true;
        }
        // Normal city road: the first entry switches back to the in-game music and hides the snow
        // object, then a random group from 0 to 7 is spawned on the centre lane.
        if (rotateCamera == false && TunnelSpaceCollider.spaceCount != 1)
        {
            snowAndDesertFlag=false;
            if (!cityLevelFlag)
            {
                audio.clip = ingameBgAudio;
                audio.Play();
                transform.GetChild(4).gameObject.SetActive(false);
                cityLevelFlag = true;
            }
            snowLevelFlag = false;
            desertLevelFlag = false;
            random_cars = Random.Range(0, 8);
            Instantiate(Group[random_cars], new Vector3(4.0f, roadType.transform.position.y + 1f, roadType.transform.position.z), Quaternion.Euler(0, -360, 0));
            loopOnce3 = false;
        }
        // While TunnelSpaceCollider.spaceCount is 1, randomLevelSelection, chosen in resetRoad,
        // decides between snow (groups 8 to 10, music plus child 4 and the child 5 sound) and
        // desert (groups 0 to 7, the space music).
        if (rotateCamera == false && TunnelSpaceCollider.spaceCount == 1)
        {
			snowAndDesertFlag=true;
			if(randomLevelSelection==0)
            {				
                desertLevelFlag = false;
                cityLevelFlag = false;
                if (!snowLevelFlag)
                {
                    audio.clip = ingameBgAudio;
                    audio.Play();
                    transform.GetChild(5).audio.Play();
                    transform.GetChild(4).gameObject.SetActive(true);
                    snowLevelFlag = true;
                }
                random_cars = Random.Range(8, 11);
            }
            else
            {
                snowLevelFlag = false;
                cityLevelFlag = false;
                if (!desertLevelFlag)
                {
                    audio.clip = spaceBgAudio;
                    audio.Play();
                    transform.GetChild(4).gameObject.SetActive(false);
                    desertLevelFlag = true;
                }
                random_cars = Random.Range(0, 8);
            }
            Instantiate(Group[random_cars], new Vector3(4.0f, roadType.transform.position.y + 1f, roadType.transform.position.z), Quaternion.Euler(0, -360, 0));
            loopOnce3 = false;
        }

    }

    /// <summary>
    /// While tunnel 1 or 2 is visible, it picks upright or upside down with even odds, turning the
    /// camera 180 degrees about z, and mirrors the angle into Car_Script.cameraRotation.
    /// </summary>
    public void CameraRotation()
    {
        if (tunnel1Rendr.enabled == true || tunnel2Rendr.enabled == true)
        {
            int tunnelValues = Random.Range(1, 3);
            if (tunnelValues == 1)
            {
                transform.rotation = Quaternion.Euler(20, 0, 180);
                Car_Script.cameraRotation = 180.0f;
            }
            else if (tunnelValues == 2)
            {
                transform.rotation = Quaternion.Euler(20, 0, 0);
                Car_Script.cameraRotation = 0.0f;
            }
        }
    }

    /// <summary>
    /// Spawns the train when a trigger inside a tunnel is hit. The first call per tunnel spawns two
    /// train patterns ahead and may play the roll animation and train music. Later calls before
    /// resetRoad clears loopOnce5 spawn a car group 470 ahead and 2 units lower instead.
    /// </summary>
    public void GenerateTrain(GameObject trggrObjName)
    {
        if (!loopOnce5)
        {
            if (tunnel1Rendr.enabled == true || tunnel2Rendr.enabled == true)
            {
                if (Car_Script.gunMode == false)
                {
                    car.transform.GetChild(0).animation.Play("Rotate");

                }
                transform.GetChild(4).gameObject.SetActive(false);
            }
            if (!audioPlayOnce3)
            {
                if (!UIScript.backgroundMusic)
                {
                    audio.clip = trainAudio;
                    audio.Play();

                }
                audioPlayOnce3 = true;
            }
            // The line below rewrites the loop variable: j 1 stays 1, then j 2 becomes 5, and j++
            // makes 6, which ends the loop. So exactly two trains spawn, 100 and 420 units past
            // the trigger.
            for (int j = 1; j < 3; j++)
            {
                j = j + (3 * (j - 1));
                float tempvalue = trggrObjName.transform.position.z + 20;
                // The first tunnel of a run uses only patterns 0 and 1; after that loopOnce4 stays
                // true until Reset_Game and all six patterns are used.
                if (!loopOnce4)
                {
                    random_cars = Random.Range(0, 2);
                }
                else
                {
                    random_cars = Random.Range(0, 6);
                }
                Instantiate(trainPattern[random_cars], new Vector3(4.0f, trggrObjName.transform.position.y - 5.3f, tempvalue + (80 * j)), Quaternion.Euler(0, 0, 0));
            }
            // Clearing audioPlayOnce4 lets ActualIngame_State restore the normal music once the
            // tunnel renderers are off again.
            audioPlayOnce4 = false;
            animationRotateOnce = true;
        }
        else
        {
			generateInitObstacle(trggrObjName,470, -2);
        }
        loopOnce4 = true;
        loopOnce5 = true;
    }
	/// <summary>
	/// Half-speed time plus the car's roll animation.
	/// </summary>
	void delayRotate()
    {
        Time.timeScale = 0.5f;
        car.transform.GetChild(0).animation.Play("Rotate");
    }
    /// <summary>
    /// Called when the car leaves a road after a tunnel. It re-enables car control, allows the next
    /// train through loopOnce5 and restores the other road's base child. In the snow and desert
    /// stretch it picks randomLevelSelection (0 snow, 1 desert) and shows that scenery; otherwise
    /// it shows the city child. It then hides the tunnel of the current tunnelType; type 3 needs no
    /// cleanup here.
    /// </summary>
    public void resetRoad(string roadName)
    {
        car.GetComponent<ThirdPersonController>().enabled = true;
        loopOnce5 = false;
        if (roadName == "Road1")
        {
            rotateCamera = false;
            road2Child0.SetActive(true);
            if (TunnelSpaceCollider.spaceCount == 1)
            {
				randomLevelSelection = Random.Range(0,2);
				switch(randomLevelSelection)
				{
				case 0:
				snowLevel2.SetActive(true);
				break;
				case 1:
				desertLevel2.SetActive(true);
				break;
				}

            }
            else
                road2Child.SetActive(true);
            switch (tunnelType)
            {
                case 1:
                    tunnel2Rendr.enabled = false;
                    tunnel2.SetActive(false);
                    break;
                case 2:
                    tunnel4Rendr.enabled = false;
                    break;
            }

        }
        else if (roadName == "Road2")
        {
            rotateCamera = false;
            road1child0.SetActive(true);
            if (TunnelSpaceCollider.spaceCount == 1)
            {
				randomLevelSelection = Random.Range(0,2);
				switch(randomLevelSelection)
				{
				case 0:
				snowLevel1.SetActive(true);
				break;
				case 1:
				desertLevel1.SetActive(true);
				break;
				}

            }
            else
                road1Child.SetActive(true);
            switch (tunnelType)
            {
                case 1:
                    tunnel1Rendr.enabled = false;
                    tunnel1.SetActive(false);
                    break;
                case 2:
                    tunnel3Rendr.enabled = false;
                    break;
            }
        }

    }
	
	/// <summary>
	/// 0 for snow, 1 for desert; chosen in resetRoad and read when roads are rebuilt and car groups
	/// are picked.
	/// </summary>
	int randomLevelSelection=0;
	/// <summary>
	/// Road leapfrogging, run on every live-play GUI event. When a segment falls more than 145
	/// units behind this object, it moves 300 beyond the other segment. While rotateCamera is set,
	/// the moved segment becomes the chosen tunnel; otherwise its scenery and skybox are restored.
	/// </summary>
	public void newRoadConstruction()
    {
		// Example: roads at -2710 and -2410; once this object passes z -2565, road1 is behind by
		// more than 145 and moves to -2110.
		if (road1.transform.position.z < transform.position.z - 145)
        {
            if (rotateCamera == true)
            {
                road1child0.SetActive(false);
                if (TunnelSpaceCollider.spaceCount == 1)
				{
					switch(randomLevelSelection)
					{
					case 0:
					snowLevel1.SetActive(false);
					break;
					case 1:
					desertLevel1.SetActive(false);
					break;
					}
					
				}
                else
                    road1Child.SetActive(false);
                switch (tunnelType)
                {
                    case 1:
                        tunnel1.SetActive(true);
                        tunnel1Rendr.enabled = true;
                        break;
                    case 2:
                        tunnel3Rendr.enabled = true;
                        break;
                    case 3:
                        break;
                }
            }
            else
            {
                
                road1child0.SetActive(true);
                if (TunnelSpaceCollider.spaceCount == 1)
				{
					switch(randomLevelSelection)
					{
					case 0:
					snowLevel1.SetActive(true);
					// Snow uses the night skybox and city the sunny one; desert leaves the skybox
					// as it was.
					RenderSettings.skybox = nightSkybox;
					break;
					case 1:
					desertLevel1.SetActive(true);
					break;
					}
					
				}
                else
				{
                    road1Child.SetActive(true);
					 RenderSettings.skybox = sunnySkyBox;
				}

                switch (tunnelType)
                {
                    case 1:
                        tunnel1.SetActive(false);
                        tunnel1Rendr.enabled = false;
                        break;
                    case 2:
                        tunnel3Rendr.enabled = false;
                        break;
                    case 3:
                        break;
                }
            }
            // Always positioned from the other road, so the pair stays 300 apart whatever the
            // frame rate.
            road1.transform.position = new Vector3(road1.transform.position.x, 0.1f, road2.transform.position.z + 300f);
        }
		if (road2.transform.position.z < transform.position.z - 145)
        {
            if (rotateCamera == true)
            {
                road2Child0.SetActive(false);
                if (TunnelSpaceCollider.spaceCount == 1)
				{
					switch(randomLevelSelection)
					{
					case 0:
					snowLevel2.SetActive(false);
					break;
					case 1:
					desertLevel2.SetActive(false);
					break;
					}
					
				}
                else
                    road2Child.SetActive(false);
                switch (tunnelType)
                {
                    case 1:
                        tunnel2.SetActive(true);
                        tunnel2Rendr.enabled = true;
                        break;
                    case 2:
                        tunnel4Rendr.enabled = true;
                        break;
                    case 3:
                        break;
                }
            }
            else
            {
                road2Child0.SetActive(true);
                if (TunnelSpaceCollider.spaceCount == 1)
				{
					switch(randomLevelSelection)
					{
					case 0:
					snowLevel2.SetActive(true);
					RenderSettings.skybox = nightSkybox;
					break;
					case 1:
					desertLevel2.SetActive(true);
					break;
					}
					
				}
                else
				{
                    road2Child.SetActive(true);
					RenderSettings.skybox = sunnySkyBox;
				}
                switch (tunnelType)
                {
                    case 1:
                        tunnel2Rendr.enabled = false;
                        tunnel2.SetActive(false);
                        break;
                    case 2:
                        tunnel4Rendr.enabled = false;
                        break;
                    case 3:
                        break;
                }
            }
            road2.transform.position = new Vector3(road2.transform.position.x, 0.1f, road1.transform.position.z + 300f);
		}
    }
	
    void timeScaleNormal()
    {
        Time.timeScale = 1.0f;
    }

    /// <summary>
    /// Draws the empty health box, then the fill at width width1 pixels, where 200 is full inside
    /// the 206-wide box. The fill is skipped on blink-off ticks, and the speedometer is hidden in
    /// space.
    /// </summary>
    public void showHealthBar()
    {
        GUI.DrawTexture(new Rect(104, 30, 206f, 18f), healthBarEmpty);
        if (!healthBlinkFlag)
        {
            GUI.DrawTexture(new Rect(106, 32f, width1, 12), heliLifeBarFill);
        }
        GUI.DrawTexture(new Rect(0, 0, 100f, 70f), healthCarPic);
		if(!inSpaceLevel)
			{
        GUI.DrawTexture(new Rect(0, 750f, 250f,200f), speedOMeter);
			}
    }

    /// <summary>
    /// Gap in whole units between the car and the police car along z.
    /// </summary>
    public void policeAndCarDifference()
    {
        difference = (int)(car.transform.position.z - police.transform.position.z);
    }

    /// <summary>
    /// Draws the coin counter outside space.
    /// </summary>
    public void CheckCoins()
    {
		if(!inSpaceLevel)
		{
        
        GUI.DrawTexture(new Rect(0, 80, 200f, 40f), coinsBar);
        GUI.Button(new Rect(85, 52f, 100, 100), "" + tempCoinsCollected, dangerStyle);
		}
        // Writes 500 under "CoinsCount" on every call once the run passes 1000 coins.
        if (CoinScript.coinsCount >= 1000)
        {
            PlayerPrefs.SetInt("CoinsCount", 500);
        }
    }


    /// <summary>
    /// Slow motion at 0.3 plus the car's roll animation.
    /// </summary>
    public void exitRotationAnim()
    {
        Time.timeScale = 0.3f;
        car.transform.GetChild(0).animation.Play("Rotate");
    }
    /// <summary>
    /// Runs 0.2 s after Continue so pausePrss stays set briefly after unpausing.
    /// </summary>
    void Delay()
    {
        pausePrss = false;
    }
    /// <summary>
    /// Pause overlay, drawn on every event while paused. Continue resumes; Restart and Menu both go
    /// through Reset_Game, which shows the loader. Inside space, Restart retries only the section,
    /// and its loader state keeps the normal pause button hidden.
    /// </summary>
    void pausePopUp()
    {
        GUI.DrawTexture(new Rect(0, 0, 640, 960), deemedBg);
        GUI.DrawTexture(new Rect(LeanTweenManager.SharedInstance.btnRect[13].x, LeanTweenManager.SharedInstance.btnRect[13].y, 625, 400), pausedLabel);
		if(!inSpaceLevel)
		{
        car.GetComponent<CarOnGUI>().enabled = false;
        car.GetComponent<ThirdPersonController>().enabled = false;
        car.GetComponent<ThirdPersonCamera>().enabled = false;
		}
        if (GUI.Button(new Rect(LeanTweenManager.SharedInstance.btnRect[1].x, LeanTweenManager.SharedInstance.btnRect[1].y, 200, 63), "", continueStyle))
        {
            // Cancels the pending freeze in case Continue is pressed within the first second of
            // the pause.
            CancelInvoke("pauseState");
            pauseStatus = false;
            backKeyPress = false;
            pauseKeyPress = false;
            onlyonce2 = false;
            Invoke("Delay", 0.2f);
            Time.timeScale = 1.0f;
            if (!UIScript.backgroundMusic)
            {
                audio.mute = false;
                audio.Play();
            }
            if (!UIScript.internalSound)
            {
                transform.GetChild(0).audio.mute = false;
                transform.GetChild(1).audio.mute = false;
                transform.GetChild(2).audio.mute = false;
            }
            car.GetComponent<CarOnGUI>().enabled = true;
            car.GetComponent<ThirdPersonController>().enabled = true;
            car.GetComponent<ThirdPersonCamera>().enabled = true;
			// Ingame_State with ready still true forwards to ActualIngame_State on the next event,
			// so no countdown replays.
			if(!inSpaceLevel)
			{
            ThirdPersonController.v = 1f;
            Button_Clicked = Game_States.Ingame_State;
			}
			else
			{
			ThirdPersonController.v = 1f;
			SpaceBtnClick = SpaceStates.SpaceIngameState;
			}
            car.GetComponent<Car_Script>().enabled = true;
        }
		
        // Outside space, the restart sets playPressed, so the loader ends in road_pos and a fresh
        // countdown.
        if (GUI.Button(new Rect(LeanTweenManager.SharedInstance.btnRect[14].x, LeanTweenManager.SharedInstance.btnRect[14].y, 200, 63), "", restartStyle))
        {
            CancelInvoke("pauseState");
			AdmobAdapter.Instance.ShowInterstitial();
			if(!inSpaceLevel)
			{
				pauseStatus = false;
				restartStatus = true;
				CarBumperScript.SharedInstance.disableShield();
				// Logs a restart event in a short analytics session.
				FlurryAndroid.onStartSession("YOUR_FLURRY_API_KEY", true, true);
				FlurryAndroid.logEvent("Restart");
				FlurryAndroid.onEndSession();
				AdmobAdapter.Instance.ShowInterstitial();
				Time.timeScale = 1.0f;
				CarBumperScript.helicopterDisplay = false;
				CarBumperScript.shieldDisplay = false;
				randomTextOnLoad = Random.Range(0, 6);
				police.transform.position = policePos;
				if (!UIScript.backgroundMusic)
					audio.Play();
				transform.rotation = Quaternion.Euler(20f, 0f, 0f);
				ThirdPersonController.v = 0f;
				ThirdPersonController.walkSpeed = 0f;
				playPressed = true;
				dispalyDanger = false;
				road1child0.SetActive(true);
				road2Child0.SetActive(true);
				Reset_Game();
			}
			else
			{
				// Space retry: it clears pause flags, destroys all asteroids, unfreezes time and
				// restarts through resetGame behind the loader, raising the skip price by 100 up
				// to 500.
				pausePrss = false;
				CancelInvoke("delayObstacle");
				meteroids=GameObject.FindGameObjectsWithTag("meteroids");
				for (int i = 0; i < meteroids.Length; i++)
				{
					Destroy(meteroids[i]);
				}
				pauseStatus=false;
				backKeyPress = false;
				pauseKeyPress = false;
				onlyonce2 = false;
				Time.timeScale = 1.0f;
				GetComponent<SpriteGUI1>().enabled = true;
				resetGame();
				SpaceBtnClick = SpaceStates.SpaceLoadingState;
				if(coinNo<5)
				{
					coinNo++;
				}
				
			}
        }
		
        // Menu sets menuPressed, so when Reset_Game's loader finishes, the Loading case reloads
        // scene 0.
        if (GUI.Button(new Rect(LeanTweenManager.SharedInstance.btnRect[2].x, LeanTweenManager.SharedInstance.btnRect[2].y, 200, 63), "", menuStyle))
        {
            CancelInvoke("pauseState");
			AdmobAdapter.Instance.ShowInterstitial();
            pauseStatus=false;
            Time.timeScale = 1.0f;
            CarBumperScript.helicopterDisplay = false;
            CarBumperScript.shieldDisplay = false;
			randomTextOnLoad = Random.Range(0, 6);
            if (!UIScript.backgroundMusic)
                audio.Play();
			menuPressed = true;
			car.GetComponent<ThirdPersonController>().enabled = false;
			car.GetComponent<ThirdPersonCamera>().enabled = false;
			Reset_Game();
        }
    }
    /// <summary>
    /// Invoked 1 s after pausing; freezing time also stops scaled-time Invoke timers until
    /// timeScale is restored.
    /// </summary>
    void pauseState()
    {
        Time.timeScale = 0.0f;
    }

    /// <summary>
    /// Game-over panel, drawn on every event. ypos1 counts down from 600. At 0 the one-time block
    /// hides the banner, plays the game-over sound, computes the score, mutes the other effects and
    /// submits leaderboard and achievements. Below that are the Restart and Menu buttons, the
    /// network and submitted notices and the score labels.
    /// </summary>
    void gameOverPopUp()
    {
		
        GUI.DrawTexture(new Rect(0, 0, 640, 960), deemedBg);

        // ypos1 is an int and the cast truncates, so any positive step lowers it by at least 1.
        // Example: 600 - 0.8 gives 599.
        if (ypos1 > 0)
        {
            ypos1 = (int)(ypos1 - 200f * Time.deltaTime);
        }
        else if (!audioPlayOnce1)
        {
			Debug.Log("Robin Called");
			AdmobAdapter.Instance.HideBanner();
            if (!UIScript.internalSound)
            {
                transform.GetChild(0).audio.clip = gameOverAudio;
                transform.GetChild(0).audio.Play();
            }
            // Score is 10 per coin plus the bonus, which is the reward: 1 per coin, 5 per jump and 10
            // per car blown up. For example, 40 coins, 2 jumps and 3 kills give 400 + 80 = 480.
            coinscore = CoinScript.coinsCount * 10;
            bonusScore = totalReward = CoinScript.coinsCount + GreenCar.totalJumpCount * 5 + BulletScript.carsBlasted * 10;
            totalScore = coinscore + bonusScore;
            // Effect channels 1 and 2 are muted so only the game-over sound on child 0 plays.
            transform.GetChild(1).audio.mute = true;
            transform.GetChild(2).audio.mute = true;
            audioPlayOnce1 = true;
			
            // Runs after the score is computed and once per crash, guarded by audioPlayOnce1,
            // which road_pos clears.
            HandleAchivementAndLeaderBoard();
			AdmobAdapter.Instance.ShowInterstitial();
        }
        // Child 0 is muted once its game-over sound finishes, so later effect sounds stay quiet on
        // this screen.
        if (!transform.GetChild(0).audio.isPlaying)
        {
            transform.GetChild(0).audio.mute = true;
        }
        GUI.DrawTexture(new Rect(LeanTweenManager.SharedInstance.btnRect[0].x, LeanTweenManager.SharedInstance.btnRect[0].y, 640, 824), gameOverBg);
		
        // Restart resets the chase: the police go back to the start, car2 is hidden, speed is
        // zeroed and the loader runs through Reset_Game with playPressed set.
        if (GUI.Button(new Rect(LeanTweenManager.SharedInstance.btnRect[1].x, LeanTweenManager.SharedInstance.btnRect[1].y, 235, 63), "", restartStyle))
        {
			AdmobAdapter.Instance.ShowBanner();
            restartStatus = true;
			try
			{
				if(CarBumperScript.shieldDisplay)
                {
				CarBumperScript.SharedInstance.disableShield();
				}
			}
			catch
			{
			}
            PoliceAnimationPlay.onlyOnce = false;
            car2.SetActive(false);
            car2.transform.GetChild(0).animation.Play("Standing");
            
            randomTextOnLoad = Random.Range(0, 6);
            ypos1 = 600;
            ThirdPersonController.v = 0f;
            ThirdPersonController.walkSpeed = 0f;
            Time.timeScale = 1.0f;
            Car_Script.carSpeed = 0f;
            Car_Script.speedUpTime = 1.0f;
            police.transform.position = policePos;
            gameOverPopUp();
            if (!UIScript.backgroundMusic)
                audio.Play();
            transform.rotation = Quaternion.Euler(20f, 0f, 0f);
            playPressed = true;
            dispalyDanger = false;
            road1child0.SetActive(true);
            road2Child0.SetActive(true);
            Reset_Game();
        }
		if(network_popup)
		{
			GUI.DrawTexture(new Rect(337, 349, 349, 93), network);
		}
		if(submitedPopUp)
		{
		GUI.DrawTexture(new Rect(337, 349, 349, 93), submitLedrbrdPopUp);
		}
        
		if (GUI.Button(new Rect(LeanTweenManager.SharedInstance.btnRect[2].x, LeanTweenManager.SharedInstance.btnRect[2].y, 203, 63), "", menuStyle))
        {
			AdmobAdapter.Instance.ShowBanner();
			AdmobAdapter.Instance.ShowInterstitial();
			randomTextOnLoad = Random.Range(0, 6);
        	ypos1 = 600;
			if (!UIScript.backgroundMusic)
                audio.Play();
            menuPressed = true;
            car.GetComponent<ThirdPersonController>().enabled = false;
            car.GetComponent<ThirdPersonCamera>().enabled = false;
			Reset_Game();
			backKeyPress = false;

		} 
        GUI.Label(new Rect(LeanTweenManager.SharedInstance.btnRect[4].x, LeanTweenManager.SharedInstance.btnRect[4].y, 50, 50), "" + coinscore, dangerStyle);
        GUI.Label(new Rect(LeanTweenManager.SharedInstance.btnRect[7].x, LeanTweenManager.SharedInstance.btnRect[7].y, 50, 50), "" + Miles, dangerStyle);
        GUI.Label(new Rect(LeanTweenManager.SharedInstance.btnRect[6].x, LeanTweenManager.SharedInstance.btnRect[6].y, 50, 50), "" + bonusScore, dangerStyle);
        GUI.Label(new Rect(LeanTweenManager.SharedInstance.btnRect[5].x, LeanTweenManager.SharedInstance.btnRect[5].y, 50, 50), "" + CoinScript.coinsCount, dangerStyle);
        GUI.Label(new Rect(LeanTweenManager.SharedInstance.btnRect[8].x, LeanTweenManager.SharedInstance.btnRect[8].y, 50, 50), "" + totalScore, dangerStyle);
        GUI.Label(new Rect(LeanTweenManager.SharedInstance.btnRect[11].x, LeanTweenManager.SharedInstance.btnRect[11].y, 50, 50), ""+totalcoins, dangerStyle);
		// addShowOnce is set when the crash fade ends; best miles is updated and saved once, then
		// the flag is cleared.
		if (addShowOnce == true)
        {
            if (bestmiles < Miles)
            {
                bestmiles = Miles;
                PlayerPrefs.SetInt("bestMiles", bestmiles);
            }
            addShowOnce = false;
        }
    }
	
	/// <summary>
	/// Clear the network and leaderboard-submitted notices drawn by gameOverPopUp.
	/// </summary>
	void netpopup()
	{
		network_popup=false;
	}
	void submitPopUp()
	{
		submitedPopUp=false;
	}
    /// <summary>
    /// Sets time to 0.7 speed.
    /// </summary>
    void CheckRotationStatus()
    {
        Time.timeScale = 0.7f;
    }

    /// <summary>
    /// Runs after Go. On the first play it saves that the tutorial was seen, shows the swipe image
    /// and starts play 4 s later through onlyOnceStatus; otherwise it sets ready and enables
    /// driving at once.
    /// </summary>
    void ReadyandGo()
    {
        if (!onlyOnceLoop)
        {
            PlayerPrefs.SetInt("swipeDetailStatus", 1);
            inInvokeGo = true;
            currentTime = Time.time;
            car.GetComponent<CarOnGUI>().enabled = false;
            // inInvokeGo stays true for these 4 seconds, which keeps Ingame_State drawing the
            // swipe image.
            Invoke("onlyOnceStatus", 4);
        }
        else if (onlyOnceLoop)
        {
            ready = true;
            currentTime = Time.time;
            car.GetComponent<Car_Script>().enabled = true;
            car.GetComponent<CarOnGUI>().enabled = false;
        }
    }

    /// <summary>
    /// Ends the swipe tutorial: sets ready, hides the hint and enables driving.
    /// </summary>
    void onlyOnceStatus()
    {
        ready = true;
        inInvokeGo = false;
        car.GetComponent<Car_Script>().enabled = true;
        onlyOnceLoop = true;
    }
		
	bool display1stRow=false,display2ndRow=false,display3rdRow=false;
    void Check_Score()
    {
        if (levelUP)
        {
            GUI.Label(new Rect(375, 200, 100, 100), "Level :" + CheckPoint_Script.CheckPoint1_Count, levelUpStyle);
            GUI.Label(new Rect(375, 250, 100, 100), "Time-Left :" + displayTime, levelUpStyle);
            transform.GetChild(2).audio.Stop();
        }

        GUI.DrawTexture(new Rect(12, 12, 250f, 42f), highScoreBg);
        GUI.DrawTexture(new Rect(12, 64, 200f, 42f), scoreBg);
        GUI.Label(new Rect(120, 67, 200, 200), "" + CheckPoint_Script.scoreDisplay, timmer_style);
        GUI.Label(new Rect(167, 15, 200, 200), "" + highScore, timmer_style);
        PlayerPrefs.SetInt("", CheckPoint_Script.scoreDisplay);
        if (CheckPoint_Script.scoreDisplay > highScore)
        {
            highScore = CheckPoint_Script.scoreDisplay;
            PlayerPrefs.SetInt("HighScore_key", CheckPoint_Script.scoreDisplay);
        }
    }

    /// <summary>
    /// Clears everything for a new run. It resets scenery, tunnels, the space section, sound clips,
    /// coins, speed and checkpoint counters kept in other scripts' static fields. It destroys
    /// trains, coins and car clones by tag, puts both roads back at their start, and sets
    /// Loading_State with the loader shown. It always returns true, and while loading it runs again
    /// on every GUI event.
    /// </summary>
    bool Reset_Game()
    {
		snowAndDesertFlag=false;
		RenderSettings.skybox=sunnySkyBox;
        clockTime = 0;
        onceALoop3 = false;
        healthBlinkFlag = false;
        neonTunnel1.SetActive(false);
		snowLevel1.SetActive(false);
		snowLevel2.SetActive(false);
		desertLevel1.SetActive(false);
		desertLevel2.SetActive(false);
		road1.transform.GetChild(1).gameObject.SetActive(true);
		road2.transform.GetChild(1).gameObject.SetActive(true);
		spaceTunnel1Box.enabled=false;
		spaceTunnel2Box.enabled=false;
		// Zeroing spaceCount makes the road code treat the next segments as city.
		TunnelSpaceCollider.spaceCount=0;
		transform.GetChild(4).gameObject.SetActive(false);
		Car_Script.walkSpeedCount = 40;
		TunnelSpaceCollider.inSpaceMode=false;		
        // Re-reads the tutorial flag so a tutorial finished this session is not shown again.
        swipeCount = PlayerPrefs.GetInt("swipeDetailStatus");
        if (swipeCount == 1)
            onlyOnceLoop = true;
        // Both the HUD counter and totalcoins go back to the saved wallet.
        tempCoinsCollected = PlayerPrefs.GetInt("totalcoins");
        valueCount = 0;

        achivementCounter = 0f;
        audio.clip = startSceneAudio;
        backKeyPress = false;
        pauseKeyPress = false;
        onlyonce2 = false;
        road1.SetActive(true);
        road2.SetActive(true);
        pausePrss = false;
        BulletScript.carsBlasted = 0;
        CancelInvoke("delayRotate");
        tunnelDisplay = false;
        showTunnelCrossPopUp = false;
        totalcoins = PlayerPrefs.GetInt("totalcoins");
        TrainCollider.trainColliderCounter = 0;
        car.transform.GetChild(0).animation.Play("Standing");
        hitEffectOver = false;
        fadeSpeed = 0.2f;
        drawDepth = -1000;
        alpha = 1f;
        fadeDir = -1;
        // Found by tag each call; an object without the tag is left in place.
        trainTemp = GameObject.FindGameObjectsWithTag("trainpattern");
        for (int i = 0; i < trainTemp.Length; i++)
        {
            Destroy(trainTemp[i]);
        }
        Car_Script.helicopterdisplay = false;
        Car_Script.invokeCancelStatus = false;
        Car_Script.helicanceled = false;
        ThirdPersonController.trainMode = false;

        dustEffectSprite.counter = 0;
        dustEffectSprite2.counter = 0;
        dustEffectSprite.DisplayCordSprite = new Rect(450, 240, 200f, 200f);
        dustEffectSprite2.DisplayCordSprite = new Rect(878, 240, 200f, 200f);

        display1stRow = false;
        display2ndRow = false;
        display3rdRow = false;
        showGameOverPopUp = false;
        CarBumperScript.gravelHit = false;
        inInvokeGo = false;
        CarBumperScript.coinsplashrendr.enabled = false;

        CoinScript.coinsCount = 0;

        loopOnce5 = false;
        loopOnce4 = false;
        CheckPoint_Script.roadCount = 0;
        onlyOnce = false;

        PoliceScript.xpos = policePos.x;

        width1 = 200;
        // Coin pickups are destroyed by their "coins" tag.
        coinsAppear = GameObject.FindGameObjectsWithTag("coins");
        for (int i = 0; i < coinsAppear.Length; i++)
        {
            Destroy(coinsAppear[i]);
        }
        trainCount = 0;
        Time.timeScale = 1f;
        rotateCamera = false;
        Car_Script.cameraRotation = 0.0f;
        tunnel1.SetActive(false);
        tunnel1.GetComponent<MeshRenderer>().enabled = false;
        tunnel2.SetActive(false);
        tunnel2.GetComponent<MeshRenderer>().enabled = false;
        tunnel3.GetComponent<MeshRenderer>().enabled = false;
        tunnel4.GetComponent<MeshRenderer>().enabled = false;
        road1Child.gameObject.SetActive(true);
        road2Child.gameObject.SetActive(true);
        car.transform.GetChild(0).gameObject.SetActive(true);
        CheckPoint_Script.checkPointCount = 0;
        CheckPoint_Script.enemyCarsCount = 0;
        // The Loading case draws the loader only while showLoader is true; road_pos clears it.
        showLoader = true;
        Button_Clicked = Game_States.Loading_State;
        Car_Script.carSpeed = 0f;
        timeInterval = 30;
        CheckPoint_Script.oddCheckPost = false;
        CheckPoint_Script.remainingTime = 0;
        CheckPoint_Script.scoreDisplay = 0;
        CheckPoint_Script.checkPointsCount = 0;
        CheckPoint_Script.CheckPoint1_Count = 0;
        CheckPoint_Script.waves = 0;
        CheckPoint_Script.newTime = 30;
        Car_Script.left_prsd = false;
        Car_Script.right_prsd = false;
        DestroyCarObjects();
        // Same start positions as Sub_Menu_State, 300 apart, so newRoadConstruction resumes from a
        // known layout.
        road1.transform.position = new Vector3(4.0f, 0.1f, -2710);
        road2.transform.position = new Vector3(4.0f, 0.1f, -2410);
        return true;
    }

    /// <summary>
    /// Destroys every car-group clone found by the "CarsClone" tag.
    /// </summary>
    void DestroyCarObjects()
    {
        carObject = GameObject.FindGameObjectsWithTag("CarsClone");
        for (int i = 0; i < carObject.Length; i++)
        {
            Destroy(carObject[i]);
        }
    }

    /// <summary>
    /// Ends the loader for a restart. It puts the car at the start, re-arms the countdown and the
    /// once-per-run audio flags, and resets the countdown timer. After a restart (playPressed) it
    /// returns to Ingame_State with sound restored.
    /// </summary>
    void road_pos()
    {
        restartStatus = false;
        car.transform.position = new Vector3(4.0f, 1.5f, -2852.598f);
        if (playPressed)
        {
            audioPlayOnce = false;
            audioPlayOnce2 = false;
            audioPlayOnce3 = false;
            Button_Clicked = Game_States.Ingame_State;
            car.GetComponent<Car_Script>().enabled = false;
            playPressed = false;
            if (!UIScript.backgroundMusic)
            {
                audio.mute = false;
                audio.Play();
            }
            if (!UIScript.internalSound)
            {
                transform.GetChild(0).audio.mute = false;
                transform.GetChild(1).audio.mute = false;
                transform.GetChild(2).audio.mute = false;
            }
        }
        // Clears the menu and back flags, so the second check below sees them false.
        if (menuPressed || backPressed)
        {
            audioPlayOnce = false;
            audioPlayOnce2 = false;
            audioPlayOnce3 = false;
            ThirdPersonController.walkSpeed = 0f;
            menuPressed = false;
            backPressed = false;
        }

        // readyCounter 1 re-enters the countdown branch, and currentTime2 restarts its six-second
        // timer.
        readyCounter = 1;
        ready = false;
        currentTime2 = Time.time;
        GetComponent<SpriteGUI1>().enabled = false;
        audioPlayOnce1 = false;
        showLoader = false;
        if (menuPressed||backPressed)
        {
            UIScript.bttnClicked = UIScript.uiGameStates.TempStates;
			AdmobAdapter.Instance.ShowBanner();
            Application.LoadLevel(0);
        }
    }

    /// <summary>
    /// When the app is sent to the background during play (ready and not on the game-over screen),
    /// it sets pauseKeyPress; ActualIngame_State opens the pause popup on the next GUI event.
    /// </summary>
    void OnApplicationPause(bool pause_stats)
    {
        if (pause_stats)
        {
            if (Button_Clicked != Game_States.GameOver_State)
            {
                if (pauseKeyPress == false && ready == true)
                {
                    pauseKeyPress = true;
                }
            
            }
        }

    }

    /// <summary>
    /// Called once per crash from gameOverPopUp. It submits the run's saved miles to the
    /// leaderboard, unlocks achievements by threshold and adds this run to the lifetime miles and
    /// play time in PlayerPrefs. Unlocks are requested again after every later crash once a
    /// threshold is passed.
    /// </summary>
    void HandleAchivementAndLeaderBoard()
    {
        // Reads the miles that carDistance saved, not the static Miles field.
        long socre = PlayerPrefs.GetInt("Miles", 0);
        Debug.Log("LeaderBoard Score is :- " + socre);
        GameSocialAdapter.Instance.SubmitLeaderboardScore(GPGSId.Leaderboard.Miles_LeaderBoard, socre);
        if (CoinScript.coinsCount >= 1000)
            GameSocialAdapter.Instance.UnlockAchievement(GPGSId.GetAchievementId(GPGSId.Achievement.Thousand_Coins));
        if (PlayerPrefs.GetInt("redCarCount", 0) >= 50)
            GameSocialAdapter.Instance.UnlockAchievement(GPGSId.GetAchievementId(GPGSId.Achievement.Red_Cars));
        if (PlayerPrefs.GetInt("greenCarCount", 0) >= 50)
            GameSocialAdapter.Instance.UnlockAchievement(GPGSId.GetAchievementId(GPGSId.Achievement.Green_Cars));
        if (PlayerPrefs.GetInt("orangeCarCount", 0) >= 50)
            GameSocialAdapter.Instance.UnlockAchievement(GPGSId.GetAchievementId(GPGSId.Achievement.Orange_Cars));

        // Example: 980 lifetime miles plus 25 this run saves 1005 and unlocks the thousand-miles
        // achievement.
        int totalmiles = PlayerPrefs.GetInt("totalMiles", 0);
        totalmiles += PlayerPrefs.GetInt("Miles", 0);
        PlayerPrefs.SetInt("totalMiles", totalmiles);
        if (totalmiles >= 1000)
            GameSocialAdapter.Instance.UnlockAchievement(GPGSId.GetAchievementId(GPGSId.Achievement.Thousand_Miles));

        // Adds only whole seconds, because the cast truncates this run's play time.
        int totalGamePlayTime = PlayerPrefs.GetInt("totalTime", 0);
        totalGamePlayTime += (int)_currGamePlayTime;
        PlayerPrefs.SetInt("totalTime", totalGamePlayTime);
		
        // 36000 seconds is 10 hours of total play.
        if (totalGamePlayTime >= 36000)
            GameSocialAdapter.Instance.UnlockAchievement(GPGSId.GetAchievementId(GPGSId.Achievement.Complete_Play_Time));
    }
}
