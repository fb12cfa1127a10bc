/*
 * Drives a main menu built from 3D scene objects and immediate-mode GUI. Awake seeds the persisted
 * settings and restores the mute toggles, and Start loads the GUI textures and styles. Each frame
 * Update raycasts from the pointer, so a click on a named scene object plays a click sound and
 * acts by that name: it starts play, opens links, toggles audio or moves the camera. The static
 * bttnClicked state, set there and in DOTween completion callbacks, picks which 2D screen OnGUI
 * draws over a fixed 640 by 960 layout. Screens set stopRaycast to block scene clicks beneath them
 * and clear it when closed.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;
using CyvoTro.InApp;
using CyvoTro.GooglePlayGameServices;

public class UIScript : MonoBehaviour
{
		//Variables Defination Section
		private string objsName = string.Empty;
		/// <summary>
		/// Name of the camera clip last loaded into this object's Animation by a Settings or
		/// Credits click; LeaderBoardCameraAnimation and the achievements back button index
		/// animation with it to pause and resume that clip.
		/// </summary>
		private string animationName = string.Empty;
		/// <summary>
		/// Object under the pointer from the latest raycast hit; it keeps the last hit when the ray
		/// finds nothing.
		/// </summary>
		private GameObject raycastedObj = null;
		/// <summary>
		/// Menu state OnGUI switches on to choose a screen; being public and static, it is
		/// reachable from any script and outlives this instance.
		/// </summary>
		public static uiGameStates bttnClicked;
		private GameObject soundBtn = null;
		private GameObject bgMusicBtn = null;
		bool backButtonDisplay = false;
		/// <summary>
		/// When true, Update skips the raycast, so clicks on scene objects do nothing; GUI screens
		/// set it to stop clicks falling through to the 3D menu behind them.
		/// </summary>
		private bool stopRaycast = false;
		/// <summary>
		/// Vertical offset of the scrolling credits texture in GUI units; a Credits click resets it
		/// to 200, and CreditsStates moves it upward, wrapping to 400 once it passes -550.
		/// </summary>
		private float Ypos = 200f;

		/// <summary>
		/// Scores checked against the achievement thresholds and printed on the achievements
		/// screen.
		/// </summary>
		public static int RedScoreDisplay; 
		public static int greenScoreDisplay;
		public static int orangeScoreDisplay;
		public static int purpleCarScore;
		public static int greenCarScore;
		public static int orangeCarScore;
		public static int listNo;
		public static int CoinsCount;
		public static int totalMiles;
		public static int miles;
		public static int gamePlayTime;
		public static int totalTime;

		public int xpos;
		public int ypos2;
		public int width;
		public int height;
		public int loadingWidth;

		/// <summary>
		/// True means the music source on this object is muted; it mirrors the persisted
		/// backgroundMusic key, where 1 is muted.
		/// </summary>
		public static bool backgroundMusic;
		/// <summary>
		/// True means the click-sound source on the first child is muted; it mirrors the
		/// InternalSound key, where 1 is muted.
		/// </summary>
		public static bool internalSound;
		/// <summary>
		/// Persisted audio settings read in Awake: 0 plays and 1 mutes. Any other value leaves the
		/// toggle visuals and the mute state as they are.
		/// </summary>
		public int internalSoundStatus;
		public int backgrndMusicStatus;
		public string[] achieveStatus = new string[10];
		public static bool settingsState = false;
		public static bool show = false;
		public static bool showLoader = false;
		/// <summary>
		/// Set by Update on Escape, or on Left Arrow in the editor. OnGUI treats it as a press of
		/// the current screen's back button and clears it; on the main state it opens the exit
		/// dialog.
		/// </summary>
		public static bool backKeyPress;
		public static bool leaderbrdCoinsShow = false;
		public static bool loopOnce1;
		public static bool loopOnce2;
		public static bool sortByCoins;
		public static bool nameExist;
		public static bool nameDoesNotExist;
		public static bool network_popup;
		public int playerInfo;
		private string PlayerName = string.Empty;
		private string imeiNumberString = string.Empty;

		private long playerRank;

		public float a;
		public float b;
		public float c;
		public float d;

		//Texture Objects
		public Texture2D fake;
		public Texture2D upadteHeadingText;
		public Texture2D updateText;
		public Texture2D nameExistPopUp;
		private Texture2D Credits_bg;
		private Texture2D achievementScreen;
		private Texture2D tickMark;
		private Texture2D loader_bg;
		private Texture2D loadingBar;
		private Texture2D exitWindow;
		private Texture2D playerInfoScreen;
		private Texture2D leaderBoardScreen;
		private Texture2D nameText;
		private Texture2D rankText;
		private Texture2D milesText;
		private Texture2D network;

		//GUI Styles
		public GUIStyle achivementStyle;
		public GUIStyle backBtnStyle;
		public GUIStyle yesBtn;
		public GUIStyle noBtn;
		public GUIStyle addBtn;
		public GUIStyle leaderBoardTxtStyle;
		public GUIStyle updateBtn;

		private bool infoDisplay = false;

		public GUIStyle _settingButtonGuiStyle;
		public GUIStyle _achivementButtonGuiStyle;
		public GUIStyle _leaderBoardButtonGuiStyle;
		public GUIStyle _storeButtonGuiStyle;
		/// <summary>
		/// Set when a corner icon starts a camera move; while true, the main state hides the icons,
		/// and the tween back to the main pose clears it on completion.
		/// </summary>
		private bool _guiButtonClicked = false;
		/// <summary>
		/// Latest camera tweens; IsTweenPlaying checks them so that OnGUI stays blank while the
		/// camera moves.
		/// </summary>
		private Tween _moveTween;
		private Tween _rotateTween;

		public GUIStyle _storeBuyButtonGuiStyle;
		public GUIStyle _storeRestoreButtonStyle;
		public Texture2D _store100CoinsTexture;
		public Texture2D _store500CoinsTexture;
		public Texture2D _storeRemoveAdsTexture;
		public Texture2D _storeBG;
		/// <summary>
		/// Limits the exit dialog to one interstitial per opening; the No button resets it.
		/// </summary>
		private bool _madcarExitAdonce = false;

		/// <summary>
		/// Camera poses as world position and Euler angles; each screen tweens this object's
		/// transform to its pair over one second.
		/// </summary>
		private Vector3 _mainScreePos = new Vector3(-0.417f,0.216f,0.171f);
		private Vector3 _mainScreeRot = new Vector3(5.7f,97.26f,0);
		private Vector3 _settingScreePos = new Vector3(0.055f,0.044f,-0.25f);
		private Vector3 _settingScreeRot = new Vector3(-10.76f,-10.63f,-0.068f);
		private Vector3 _creditScreePos = new Vector3(-0.042f,0.151f,0.286f);
		private Vector3 _creditScreeRot = new Vector3(18.89f,169.5f,0.3119f);
		private Vector3 _storeScreePos = new Vector3(-0.01f, 0.24f, 0.108f);
		private Vector3 _storeScreeRot = new Vector3(90,-10.79f,0);

		bool loadMenu=false;

		//MenuButtons,uiStates
		public enum uiGameStates
		{
			/// <summary>
			/// Resting menu state: Start sets it, and every back button except the credits one
			/// returns to it. Only in this state does the back key open the exit dialog.
			/// </summary>
			TempStates,
			EnterNameState,
			PlayState,
			AchievementsStates,
			CreditsStates,
			LeaderBoardStates,
			SettingsStates,
			forceUpdateStates,
			normalUpdateStates,
			StoreStates
		}

		/// <summary>
		/// Creates each persisted key with 0 when it is absent, so later GetInt calls find it. Then
		/// loads the counters and audio settings into fields and matches the sound and music toggle
		/// objects to the saved mute state.
		/// </summary>
		void Awake ()
		{
			if (!PlayerPrefs.HasKey ("FirstTimePlayingGame")) {
				PlayerPrefs.SetInt ("FirstTimePlayingGame" , 0);
			} 

			if(PlayerPrefs.HasKey("playerInformationScreen"))
			{
				playerInfo = PlayerPrefs.GetInt ("playerInformationScreen");
			}else
			{
				PlayerPrefs.SetInt("playerInformationScreen" , 0);
			}

			if(PlayerPrefs.HasKey("greenCarCount"))
			{
			}else
			{
				PlayerPrefs.SetInt("greenCarCount" , 0);
			}
			
			if(PlayerPrefs.HasKey("redCarCount"))
			{
			}else
			{
				PlayerPrefs.SetInt("redCarCount" , 0);
			}
			
			if(PlayerPrefs.HasKey("orangeCarCount"))
			{
			}else
			{
				PlayerPrefs.SetInt("orangeCarCount" , 0);
			}

			if(PlayerPrefs.HasKey("CoinsCount"))
			{
			}else
			{
				PlayerPrefs.SetInt("CoinsCount" , 0);
			}

			if(PlayerPrefs.HasKey("Miles"))
			{
				miles = PlayerPrefs.GetInt("Miles");
			}else
			{
				PlayerPrefs.SetInt("Miles" , 0);
			}
			
			if(PlayerPrefs.HasKey("totalMiles"))
			{
				totalMiles = PlayerPrefs.GetInt("totalMiles");
			}else
			{
				PlayerPrefs.SetInt("totalMiles" , 0);
			}

			if(PlayerPrefs.HasKey("gamePlayTime"))
			{
				gamePlayTime = PlayerPrefs.GetInt("gamePlayTime");
			}else
			{
				PlayerPrefs.SetInt("gamePlayTime" , 0);
			}

			if(PlayerPrefs.HasKey("totalTime"))
			{
				totalTime = PlayerPrefs.GetInt("totalTime");
			}else
			{
				PlayerPrefs.SetInt("totalTime" , 0);
			}
			
			if(PlayerPrefs.HasKey("backgroundMusic"))
			{
				backgrndMusicStatus = PlayerPrefs.GetInt("backgroundMusic");
			}else
			{
				PlayerPrefs.SetInt("backgroundMusic" , 0);
			}

			if(PlayerPrefs.HasKey("InternalSound"))
			{
				internalSoundStatus = PlayerPrefs.GetInt("InternalSound");
			}else
			{
				PlayerPrefs.SetInt("InternalSound" , 0);
			}

			if(PlayerPrefs.HasKey("RemoveAds"))
			{
				
			}else
			{
				PlayerPrefs.SetInt("RemoveAds",0);
			}
		
			// A toggle object shows its own renderer while audio plays and its first child's
			// renderer while muted. Update's click handlers read the child renderer to tell the
			// current state, so this setup must agree with the saved value.
			switch(internalSoundStatus)
			{
			
			case 0:
				
				GameObject.Find("SoundNormal").GetComponent<MeshRenderer>().enabled=true;
				GameObject.Find("SoundNormal").transform.GetChild(0).GetComponent<MeshRenderer>().enabled=false;
				
				internalSound=false;
				transform.GetChild(0).audio.mute=false;
				
				break;
			case 1:
				
				GameObject.Find("SoundNormal").GetComponent<MeshRenderer>().enabled=false;
				GameObject.Find("SoundNormal").transform.GetChild(0).GetComponent<MeshRenderer>().enabled=true;
				
				transform.GetChild(0).audio.mute=true;
				
				internalSound=true;
				
				break;
			}
			
			switch (backgrndMusicStatus) {

			case 0:
				
				GameObject.Find("MusicNormal").GetComponent<MeshRenderer>().enabled=true;
				GameObject.Find("MusicNormal").transform.GetChild(0).GetComponent<MeshRenderer>().enabled=false;
				
				backgroundMusic=false;
				audio.mute=false;
				
				break;
				
			case 1:
				
				GameObject.Find("MusicNormal").GetComponent<MeshRenderer>().enabled=false;
				GameObject.Find("MusicNormal").transform.GetChild(0).GetComponent<MeshRenderer>().enabled=true;
				
				backgroundMusic=true;
				audio.mute=true;
				break;
			}
		
		}

		/// <summary>
		/// Loads GUI textures from Resources and fills the button styles, then re-applies the
		/// static mute flags to both audio sources and sets the menu to TempStates. It runs after
		/// Awake, so the flags read here are the ones Awake restored.
		/// </summary>
		void Start()
		{
			StartCoroutine(ShowFirstAd());
			loader_bg = Resources.Load ("Textures/UI/loading_bg") as Texture2D;
			stopRaycast = false;
			network = Resources.Load ("Textures/UI/networkpopup") as Texture2D;
			PlayButtonScript.animationStatus=false;
			showLoader = false;
			tickMark=Resources.Load("Textures/UI/Acheivement_TickBox") as Texture2D;

			Credits_bg = Resources.Load ("FBX/Taxi/credits") as Texture2D;
		
			//Common GUI details.
			achivementStyle.fontSize=20;
			achivementStyle.normal.textColor=Color.white;
			achivementStyle.fontStyle=FontStyle.Bold;
			
			//Achievement Screen Section
			achievementScreen=Resources.Load("Textures/UI/AcheivementScreen") as Texture2D;
			
			backBtnStyle.normal.background=Resources.Load("Textures/UI/BackButton") as Texture2D;
			backBtnStyle.active.background=Resources.Load("Textures/UI/BackButton_Press") as Texture2D;
			
			loadingBar=Resources.Load("Textures/UI/loading_screen/loadingbar") as Texture2D;

			exitWindow=Resources.Load("Textures/UI/exit") as Texture2D;

			yesBtn.normal.background=Resources.Load("Textures/UI/yes_1") as Texture2D;
			yesBtn.active.background=Resources.Load("Textures/UI/yes_2") as Texture2D;
			noBtn.normal.background=Resources.Load("Textures/UI/no_1") as Texture2D;
			noBtn.active.background=Resources.Load("Textures/UI/no_2") as Texture2D;
			
			playerInfoScreen=Resources.Load("Textures/UI/player info_bg") as Texture2D;
			
			addBtn.normal.background=Resources.Load("Textures/UI/enter_1") as Texture2D;
			addBtn.active.background=Resources.Load("Textures/UI/enter_2") as Texture2D;
			
			leaderBoardScreen=Resources.Load("Textures/UI/leaderboard_") as Texture2D;
			
			milesText=Resources.Load("Textures/UI/miles_text") as Texture2D;
			nameText=Resources.Load("Textures/UI/name") as Texture2D;
			rankText=Resources.Load("Textures/UI/rank_text") as Texture2D;
			
			leaderBoardTxtStyle.fontSize=20;
			leaderBoardTxtStyle.normal.textColor=Color.white;

			upadteHeadingText = Resources.Load("Textures/UI/update is available") as Texture2D;			//for the dynamic value
			updateText = Resources.Load("Textures/UI/good news") as Texture2D;						//for the update content
			
			updateBtn.normal.background=Resources.Load("Textures/UI/update_1") as Texture2D;
			updateBtn.active.background=Resources.Load("Textures/UI/update_2") as Texture2D;
				
			nameExistPopUp=Resources.Load("Textures/UI/NameExist") as Texture2D;

			_settingButtonGuiStyle.normal.background = Resources.Load("Textures/UI/Icon/settings") as Texture2D;
			_settingButtonGuiStyle.active.background = Resources.Load("Textures/UI/Icon/settings_press") as Texture2D;

			_leaderBoardButtonGuiStyle.normal.background = Resources.Load("Textures/UI/Icon/leaderBoard") as Texture2D;
			_leaderBoardButtonGuiStyle.active.background = Resources.Load("Textures/UI/Icon/leaderBoard_press") as Texture2D;

			_achivementButtonGuiStyle.normal.background = Resources.Load("Textures/UI/Icon/achivenments") as Texture2D;
			_achivementButtonGuiStyle.active.background = Resources.Load("Textures/UI/Icon/achivenments_press") as Texture2D;

			_storeButtonGuiStyle.normal.background = Resources.Load("Textures/UI/Icon/store") as Texture2D;
			_storeButtonGuiStyle.active.background = Resources.Load("Textures/UI/Icon/store_press") as Texture2D;

			_storeBuyButtonGuiStyle.normal.background = Resources.Load("Textures/UI/Store_Screen/buy_ideal") as Texture2D;
			_storeBuyButtonGuiStyle.active.background = Resources.Load("Textures/UI/Store_Screen/buy_press") as Texture2D;

			_storeRestoreButtonStyle.normal.background = Resources.Load("Textures/UI/Store_Screen/restore") as Texture2D;
			_storeRestoreButtonStyle.active.background = Resources.Load("Textures/UI/Store_Screen/restore_press") as Texture2D;

			_store100CoinsTexture = Resources.Load("Textures/UI/Store_Screen/100Coins") as Texture2D;
			_store500CoinsTexture = Resources.Load("Textures/UI/Store_Screen/500Coins") as Texture2D;
			_storeRemoveAdsTexture= Resources.Load("Textures/UI/Store_Screen/removeAds") as Texture2D;
			_storeBG = Resources.Load("Textures/UI/Store_Screen/store_box") as Texture2D;
		
			// playerInfo 1 means the player info screen is already marked as seen; any other value
			// leaves infoDisplay false.
			if(playerInfo == 0)
			{
				infoDisplay = false;
			}else if(playerInfo == 1)
			{
				infoDisplay = true;
			}

			if(backgroundMusic)
			{
				audio.mute = true;
			}else
			{
				audio.mute = false;
			}
			
			if(internalSound)
			{
				transform.GetChild(0).audio.mute = true;
			}else
			{
				transform.GetChild(0).audio.mute = false;
			}

			bttnClicked = uiGameStates.TempStates;
		}

		//Region for the General Update Functionality
		#region Update Function Controll
		void Update()
		{			
			// Only records the press; OnGUI decides what it means for the current state.
			if (Input.GetKeyDown (KeyCode.Escape) || (Application.isEditor && Input.GetKeyDown (KeyCode.LeftArrow))) {
				backKeyPress = true;

			}
			
			// No raycasting while a screen blocks it or an update prompt is up, so the 3D menu
			// cannot be clicked through them.
			if (stopRaycast == false && bttnClicked != uiGameStates.forceUpdateStates && bttnClicked != uiGameStates.normalUpdateStates)
			{
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition); 
				
				RaycastHit hit;
			
				// Each hit updates the remembered name and object even without a click; only a
				// left press in the same frame acts on it.
				if (Physics.Raycast(ray, out hit))
				{
					objsName=hit.collider.name; 
					raycastedObj=hit.collider.gameObject;
					if(Input.GetMouseButtonDown(0))
					{
						// Every scene click plays the click sound on the first child before its
						// case runs.
						transform.GetChild(0).audio.Play();

						// Cases match the collider's GameObject name, so renaming an object in the
						// scene disconnects it from its action.
						switch(objsName)
						{
						    
							// Shows an interstitial, logs a Play analytics event in its own
							// session, drops the music clip and starts the play button animation.
							// The loader in PlayState appears only once
							// PlayButtonScript.animationStatus turns true.
							case "Play":
								AdmobAdapter.Instance.ShowInterstitial();
								FlurryAndroid.onStartSession ("YOUR_FLURRY_API_KEY", true, true);
								FlurryAndroid.logEvent("Play");
								FlurryAndroid.onEndSession();
								
								audio.clip = null;
								settingsState=false;
								raycastedObj.animation.Play ("PlayButtonAnimation");
								
								showLoader=true;
								
								bttnClicked=uiGameStates.PlayState;
								break;

							// Settings falls through to SettingStrip: both hand the camera clip
							// name to the clicked object's AnimationFuctionScript and load that
							// clip into this object's Animation. The Settings object plays its own
							// press animation, while the strip starts the camera clip at once.
							case "Settings":

							case "SettingStrip":
								Debug.Log ("Setting  Clicked");
								show=true;
								settingsState=false;
								raycastedObj.GetComponent<AnimationFuctionScript>().cameraOption="SettingsCamera";
								animation.clip=Resources.Load("Animations/SettingsCamera") as AnimationClip;
								animationName="SettingsCamera";
								if(raycastedObj.name != "SettingStrip")
								{
									raycastedObj.animation.Play ("CommonAnimation");
								}
								else
								{
									animation.Play("SettingsCamera");
								}
								break;

							// These two names only log; the corner icons in OnGUI handle the
							// leaderboard and achievements.
							case "LeaderBoard":

							case "AchievementStrip": 
								Debug.Log ("Achivement Clicked");
								break;

							// Same pattern as Settings but with the credits clip; it also blocks
							// raycasts and restarts the scroll at 200.
							case "Credits":
								stopRaycast = true;
								Ypos = 200f;
								show=true;
								settingsState=false;
								raycastedObj.GetComponent<AnimationFuctionScript>().cameraOption="CreditsCamera";
								animation.clip=Resources.Load("Animations/CreditsCamera") as AnimationClip;
								animationName="CreditsCamera";
								raycastedObj.animation.Play ("CommonAnimation");
								break;
				
							case "Facebook":
								Application.OpenURL ("http://www.facebook.com/pages/Mad-Car-Racing/000000000000000");							
								settingsState=true;
								raycastedObj.animation.Play ("CommonAnimation");
								break;	
							
							// Moves the camera to the credits pose over one second.
							// CreditsAnimation runs when the move finishes and switches to
							// CreditsStates, and OnGUI stays blank until both tweens end.
							case "Credit_Button":
								AdmobAdapter.Instance.ShowInterstitial();
								_moveTween = transform.DOMove(_creditScreePos,1).OnComplete(CreditsAnimation);
								_rotateTween = transform.DORotate(_creditScreeRot,1);
								break;

							case "MoreGames":
								Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Games+Studio");
								settingsState=true;
								raycastedObj.animation.Play ("CommonAnimation");
								break;
							
							// A hidden child renderer means the music is audible, so the click
							// mutes it, saves 1 and swaps the visible renderer; otherwise it
							// reverses all three. Awake reads the saved value on the next launch.
							case "MusicNormal":
								settingsState=true;
								raycastedObj.animation.Play ("CommonAnimation");
								if(raycastedObj.transform.GetChild(0).GetComponent<MeshRenderer>().enabled == false)
								{
									backgroundMusic=true;
									audio.mute = true;
									PlayerPrefs.SetInt("backgroundMusic" , 1);
									raycastedObj.transform.GetChild(0).GetComponent<MeshRenderer>().enabled = true;
									raycastedObj.GetComponent<MeshRenderer>().enabled = false;
								}else
								{
									PlayerPrefs.SetInt("backgroundMusic" , 0);
									backgroundMusic = false;
									audio.mute = false;
									raycastedObj.transform.GetChild(0).GetComponent<MeshRenderer>().enabled = false;
									raycastedObj.GetComponent<MeshRenderer>().enabled = true;
								}
							break;
							
							// Resets the leaderboard flags and switches to LeaderBoardStates;
							// leaderBoardDelay runs half a second later.
							case "ledaerboardSign":
								loopOnce1=false;
								loopOnce2=false;
								leaderbrdCoinsShow=true;
								Invoke("leaderBoardDelay",0.5f);
								bttnClicked=uiGameStates.LeaderBoardStates;
							break;

							// Same toggle as MusicNormal, but for the click-sound source on the
							// first child and the InternalSound key.
							case "SoundNormal":
								settingsState=true;
								raycastedObj.animation.Play ("CommonAnimation");

								if(raycastedObj.transform.GetChild(0).GetComponent<MeshRenderer>().enabled == false)
								{
									PlayerPrefs.SetInt("InternalSound" , 1);
									internalSound=true;
									transform.GetChild(0).audio.mute = true;
									raycastedObj.transform.GetChild(0).GetComponent<MeshRenderer>().enabled = true;
									raycastedObj.GetComponent<MeshRenderer>().enabled = false;
								}else
								{
									PlayerPrefs.SetInt("InternalSound" , 0);
									internalSound = false;
									transform.GetChild(0).audio.mute = false;
									raycastedObj.transform.GetChild(0).GetComponent<MeshRenderer>().enabled = false;
									raycastedObj.GetComponent<MeshRenderer>().enabled = true;
								}
							break;
						}
					}
				}		
			}
		}////////////////END OF THE UPDATE FUNCTION/////////////
	#endregion
	//Region for the Level Onclick Behaviour
	#region Level onClick Behaviour
	void leaderBoardDelay()
	{
	}
	#endregion
	#region UI Screen Detailing
	/// <summary>
	/// Runs for each GUI event, several times a frame, so values stepped here advance per event
	/// rather than per frame. Draws the exit dialog first, returns early while a camera tween
	/// plays, then draws the screen for bttnClicked.
	/// </summary>
	void OnGUI()
	{		
		// Maps the fixed 640 by 960 layout onto the screen. On 1280 by 1920 the scale is 2 on both
		// axes, so Rect(550,0,80,80) covers pixels 1100 to 1260 across; other aspect ratios
		// stretch unevenly.
		GUI.matrix = Matrix4x4.TRS(new Vector3(0f, 0f, 0f), Quaternion.identity, new Vector3(Screen.width / 640f, Screen.height / 960f, 1f));

		// The back key on the main state opens the quit dialog and blocks scene clicks while it
		// shows.
		if (backKeyPress == true && bttnClicked == uiGameStates.TempStates ) {

			if(_madcarExitAdonce == false)
			{
				AdmobAdapter.Instance.ShowInterstitial();
			}
			_madcarExitAdonce = true;

			stopRaycast = true;
			
			GUI.DrawTexture(new Rect (20.0f,200.0f,600.0f,400.0f),exitWindow);

			if(GUI.Button(new Rect(420.0f,490.0f,90.0f,90.0f),string.Empty,noBtn))
			{
				stopRaycast = false;
				backKeyPress = false;
				_madcarExitAdonce = false;
			}
			
			// Hides this object, which stops its OnGUI, and schedules endGame half a second later.
			if(GUI.Button(new Rect(120.0f,490.0f,90.0f,90.0f),string.Empty,yesBtn))
			{
				gameObject.SetActive(false);
				Invoke("endGame",0.5f);
			}
		}

		// Everything below waits for the camera; the exit dialog above is still drawn during a
		// tween.
		if(IsTweenPlaying())
		{
			return;
		}

		switch (bttnClicked) {
		case uiGameStates.TempStates:

			// The first visit to the main state marks the player info screen as seen, both in the
			// field and in PlayerPrefs.
			if(playerInfo == 0)
			{
				infoDisplay = false;
			}else if(playerInfo == 1)
			{
				infoDisplay = true;
			}
			
			if(infoDisplay == false)
			{
				playerInfo = 1;
				PlayerPrefs.SetInt("playerInformationScreen" , 1);
			}

			// Once an icon has started a move to another screen, the icons stay hidden until a
			// back tween clears the flag, so a second press cannot start competing tweens.
			if(_guiButtonClicked)
			{
				return;
			}

			// Icons sit in a row of 80-unit squares from the right edge, at x 550, 470, 390 and
			// 310.
			if(GUI.Button(new Rect(550.0f,0.0f,80.0f,80.0f),string.Empty,_settingButtonGuiStyle))
			{
				Debug.Log ("Setting  Clicked");
				AdmobAdapter.Instance.ShowInterstitial();
				_guiButtonClicked = true;
				settingsState=false;
				_moveTween = transform.DOMove(_settingScreePos,1).OnComplete(SettingsAnimation);
				// Both tweens call SettingsAnimation on completion; it only sets fields, so the
				// second call repeats the same values.
				_rotateTween = transform.DORotate(_settingScreeRot,1).OnComplete(SettingsAnimation);
			}

			if(GUI.Button(new Rect(470.0f,0.0f,80.0f,80.0f),string.Empty,_storeButtonGuiStyle))
			{
				_guiButtonClicked = true;
				// The store screen appears when the move tween completes; the rotation is not
				// waited on.
				_moveTween = transform.DOMove(_storeScreePos,1).OnComplete( ()=> { bttnClicked = uiGameStates.StoreStates;});
				_rotateTween = transform.DORotate(_storeScreeRot,1);
			}

			// Without sign-in, Login(true) signs in and then shows the leaderboard.
			if(GUI.Button(new Rect(390.0f,0.0f,80.0f,80.0f),string.Empty,_leaderBoardButtonGuiStyle))
			{
				if(GameSocialAdapter.Instance.Authenicated)
					GPGSMediator.Instance.ShowLeaderBoard();
				else
					GameSocialAdapter.Instance.Login(true);
			}

			// Starts sign-in when needed, then requests the achievements UI in the same click.
			if(GUI.Button(new Rect(310.0f,0.0f,80.0f,80.0f),string.Empty,_achivementButtonGuiStyle))
			{
				if(!GameSocialAdapter.Instance.Authenicated)
					GameSocialAdapter.Instance.Login(false);
				GameSocialAdapter.Instance.ShowAchievementsUI();
			}
			break;
			
		case uiGameStates.EnterNameState:
			GUI.DrawTexture(new Rect(166,164,652,319),playerInfoScreen);
			
			// Input is capped at 25 characters.
			PlayerName=GUI.TextField (new Rect(446,320,286,41), PlayerName, 25);
			
			if(PlayerName==string.Empty)
			{
				GUI.enabled=false;
			}
			else
			{
				GUI.enabled=true;
			}
			
			if(GUI.Button(new Rect(419,454,172,51), string.Empty ,addBtn))
			{
				imeiNumberString = SystemInfo.deviceUniqueIdentifier.ToString();
				// With a network, the first press only sets flagValue to 1, and a later press
				// marks the info screen as seen. Without one, the network popup shows and netpopup
				// hides it after 2 seconds.
				if(Application.internetReachability != UnityEngine.NetworkReachability.NotReachable)
				{
					if(PlayerPrefs.GetInt("flagValue") == 0)
					{
						PlayerPrefs.SetInt("flagValue" , 1);
					}else
					{
						PlayerPrefs.SetInt("playerInformationScreen" , 1);
					}
				}else
				{
					network_popup = true;
					Invoke("netpopup" , 2);
				}
			}
			
			GUI.enabled=true; //if text is empty cannot enter
			
			// This method only reads these static flags. nameExist shows a popup that
			// nameExistPopupHide hides after 2 seconds, and nameDoesNotExist moves on to PlayState
			// and re-enables scene clicks.
			if(nameExist == true)
			{
				GUI.DrawTexture(new Rect(337,349,349,93),nameExistPopUp);
				Invoke("nameExistPopupHide" , 2);
			}
		
			if(nameDoesNotExist == true)
			{
				bttnClicked = uiGameStates.PlayState;
				stopRaycast=false;
			}

			if(network_popup == true)
			{
				GUI.DrawTexture(new Rect(337,349,349,93),network);
			}
			break;
		
		// Draws the full-screen loader once the play button animation reports done, and enables
		// LeftSprite. loadingWidth steps by one per GUI event, and reaching exactly 310 loads
		// scene 1, so it must start at or below 310. From 0 that takes 310 events, which is fewer
		// than 310 frames.
		case uiGameStates.PlayState:
			if (showLoader && PlayButtonScript.animationStatus)
			{
				stopRaycast = true;
				GetComponent<LeftSprite>().enabled = true;
				GUI.DrawTexture(new Rect(0,0,640,960), loader_bg);
			
				if(loadingWidth <310)
				{
					loadingWidth++;
				}
			
				if(loadingWidth == 310)
				{
					showLoader = false;
					Application.LoadLevel (1);
				}
			}

			break;
		// Tick marks per threshold: coins exactly 500, each colour score above 50, total miles
		// above 1000 and total time above 3600000. The three scores are printed below them.
		case uiGameStates.AchievementsStates:
			stopRaycast = true;
			GUI.DrawTexture (new Rect (235, 82, 496, 525),achievementScreen);
			GUI.Label(new Rect(300,100,100,100),string.Empty,achivementStyle);
			if(CoinsCount == 500)
			{
				GUI.DrawTexture(new Rect(630,145,19,28),tickMark);
			}
			
			if(RedScoreDisplay > 50)
			{
				GUI.DrawTexture(new Rect(630,180,19,28),tickMark);
			}
			
			if(greenScoreDisplay > 50)
			{
				GUI.DrawTexture(new Rect(630,220,19,28),tickMark);
			}
			
			if(orangeScoreDisplay > 50)
			{
				GUI.DrawTexture(new Rect(630,263,19,28),tickMark);
			}
			
			if(totalMiles > 1000)
			{
				GUI.DrawTexture(new Rect(630,303,19,28),tickMark);
			}
			
			if(totalTime > 3600000)
			{
				GUI.DrawTexture(new Rect(630,345,19,28),tickMark);
			}
			GUI.Label(new Rect(640,415,100,100),""+ greenScoreDisplay , achivementStyle);
			
			GUI.Label(new Rect(640,460,100,100),""+ orangeScoreDisplay , achivementStyle);
			
			GUI.Label(new Rect(640,500,100,100),""+ RedScoreDisplay , achivementStyle);

			// Back restores the banner, replays the click and resumes the camera clip that
			// LeaderBoardCameraAnimation paused; animationName must name a clip on this object's
			// Animation.
			if(GUI.Button(new Rect(14,524,159,95),string.Empty,backBtnStyle) || backKeyPress == true)
			{
				stopRaycast = false;
				AdmobAdapter.Instance.ShowBanner();
				transform.GetChild(0).audio.Play();
				animation[animationName].speed=1;
				bttnClicked=uiGameStates.TempStates;
				backKeyPress = false;
			}
			break;

		// Scrolls the credits upward by 50 × Time.deltaTime per call and wraps from -550 to 400.
		// The outer group is a 556 by 300 window at y 400 that clips the 562-tall texture as it
		// moves.
		case uiGameStates.CreditsStates:

			if(Ypos > -550)
			{
				Ypos-= 50*Time.deltaTime;
			}else
			{
				Ypos=400;
			}

			GUI.BeginGroup (new Rect(-15,400,556,300));
			GUI.BeginGroup (new Rect(134,Ypos,490,573) );
			
			GUI.DrawTexture (new Rect(30,0,350,562),Credits_bg);
			
			GUI.EndGroup ();
			
			GUI.EndGroup ();
		
			// Back from the credits returns to the settings pose and state, not the main menu, and
			// leaves _guiButtonClicked set.
			if(GUI.Button(new Rect(0,0,150,120),string.Empty,backBtnStyle) || backKeyPress == true)
			{
				stopRaycast = false;
				transform.GetChild(0).audio.Play();
				_moveTween = transform.DOMove(_settingScreePos,1);
				_rotateTween = transform.DORotate(_settingScreeRot,1);
				bttnClicked=uiGameStates.SettingsStates;
				backKeyPress = false;
			}			
			
			break;
			
		case uiGameStates.LeaderBoardStates:
			stopRaycast = true;
			GUI.DrawTexture (new Rect(54,36,842,554),leaderBoardScreen);

			GUI.DrawTexture (new Rect(430,117,88,27),nameText);	
			GUI.DrawTexture (new Rect(175,117,88,27),rankText);
			GUI.DrawTexture (new Rect(680,117,88,27),milesText);

			GUI.Label(new Rect(743,23,100,100),"My Rank :" + playerRank,leaderBoardTxtStyle);
			
			if(GUI.Button(new Rect(14,524,159,95),string.Empty,backBtnStyle) || backKeyPress == true)
			{
				show = false;

				stopRaycast = false;
				AdmobAdapter.Instance.ShowBanner();
				transform.GetChild(0).audio.Play();
				bttnClicked=uiGameStates.TempStates;
				backKeyPress = false;
			}

			break;
			
		case uiGameStates.SettingsStates:
			if(GUI.Button(new Rect(0,0,150,120),string.Empty,backBtnStyle) || backKeyPress == true)
			{
				show = false;
				transform.GetChild(0).audio.Play();
				// Only the move tween clears _guiButtonClicked, so the icons come back once the
				// camera reaches the main pose.
				_moveTween = transform.DOMove(_mainScreePos,1).OnComplete( ()=> { _guiButtonClicked = false;});
				_rotateTween = transform.DORotate(_mainScreeRot,1);
				bttnClicked=uiGameStates.TempStates;
				backKeyPress = false;
			}			
			
			break;
			
		// Optional update prompt: No returns to the main state, while Yes opens the store listing
		// and keeps the prompt up.
		case uiGameStates.normalUpdateStates:
			GUI.DrawTexture (new Rect (166, 164, 652, 319), fake);
			
			GUI.DrawTexture(new Rect(324,223,347,41),upadteHeadingText);
			GUI.DrawTexture(new Rect(270,303,460,87), updateText);

			if (GUI.Button (new Rect(288,409,109,112), string.Empty,noBtn))
			{
				bttnClicked = uiGameStates.TempStates;
			}
			
			if (GUI.Button (new Rect(593,409,109,112), string.Empty, yesBtn))
			{
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.syrenix.madcar");
			}
			break;
		
		// The forced update prompt has only the update button and blocks scene clicks, with no way
		// back to the menu.
		case uiGameStates.forceUpdateStates:
			stopRaycast = true;
			GUI.DrawTexture (new Rect (166, 164, 652, 319), fake);
			
			GUI.DrawTexture(new Rect(324,223,347,41),upadteHeadingText);
			GUI.DrawTexture(new Rect(270,303,460,87), updateText);
			
			if (GUI.Button (new Rect(410,450,175,65), string.Empty, updateBtn))
			{
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.syrenix.madcar");
			}
			break;

		// Each button starts a purchase or a restore through UnibillAdapter, and the screen stays
		// open.
		case uiGameStates.StoreStates:
			GUI.DrawTexture(new Rect(73,120,496,355),_storeBG);

			GUI.DrawTexture(new Rect(100,230,410,48),_store100CoinsTexture);
			GUI.DrawTexture(new Rect(100,300,410,48),_store500CoinsTexture);
			GUI.DrawTexture(new Rect(100,370,410,48),_storeRemoveAdsTexture);

			if(GUI.Button(new Rect(380,220,152,62),string.Empty, _storeBuyButtonGuiStyle))
			{
				Debug.Log ("100 Coins Buy Button ");	
				UnibillAdapter.Instance.InitPurchase(Purchase.Items.COINS_100);
			}

			if(GUI.Button(new Rect(380,290,152,62),string.Empty, _storeBuyButtonGuiStyle))
			{
				Debug.Log ("500 Coins Buy Button ");	
				UnibillAdapter.Instance.InitPurchase(Purchase.Items.COINS_500);
			}

			if(GUI.Button(new Rect(380,360,152,62),string.Empty, _storeBuyButtonGuiStyle))
			{
				Debug.Log ("Remove Ads Buy Button ");	
				UnibillAdapter.Instance.InitPurchase(Purchase.Items.REMOVE_ADS);
			}

			if(GUI.Button(new Rect(240,435,152,62),string.Empty, _storeRestoreButtonStyle))
			{
				Debug.Log ("Restore Button Clicked");
				UnibillAdapter.Instance.RestoreTransaction();
			}

			// Back returns to the main pose; the icons reappear only after the move completes.
			if(GUI.Button(new Rect(0,0,159,95),string.Empty,backBtnStyle) || backKeyPress == true)
			{
				_moveTween = transform.DOMove(_mainScreePos,1).OnComplete( ()=> { _guiButtonClicked = false;});
				_rotateTween = transform.DORotate(_mainScreeRot,1);
				bttnClicked=uiGameStates.TempStates;
				backKeyPress = false;
			}			
			break;
		}
	}
		
		/// <summary>
		/// Hides the network popup; it is scheduled two seconds after an Add press with no network.
		/// </summary>
		void netpopup()
		{
			network_popup = false;
		}

		void changeState()
		{
		}
		/// <summary>
		/// Hides the name-taken popup two seconds after it is scheduled.
		/// </summary>
		void nameExistPopupHide()
		{
			nameExist=false;
		}
	#endregion
	#region APP Quite
		/// <summary>
		/// Quits the application; it is scheduled from the exit dialog's Yes button.
		/// </summary>
		void endGame()
		{
			Application.Quit ();

		}
	#endregion
		/// <summary>
		/// Switches to the achievements screen and freezes the current camera clip by setting its
		/// speed to 0; the achievements back button sets it back to 1.
		/// </summary>
		void LeaderBoardCameraAnimation()
		{
			backButtonDisplay = true;
			bttnClicked = uiGameStates.AchievementsStates;
			animation[animationName].speed=0;
		}

		/// <summary>
		/// Completion callback of the move to the credits pose.
		/// </summary>
		void CreditsAnimation()
		{
			backButtonDisplay = true;
			bttnClicked = uiGameStates.CreditsStates;
		}
		
		/// <summary>
		/// Completion callback of both settings tweens.
		/// </summary>
		void SettingsAnimation()
		{
			backButtonDisplay = true;
			bttnClicked = uiGameStates.SettingsStates;
		}

		/// <summary>
		/// A tween counts only while it is playing, not once it has finished or paused. Both fields
		/// are null before the first tween, so the menu draws from the start.
		/// </summary>
		bool IsTweenPlaying()
		{
			if(_moveTween != null && _moveTween.IsPlaying())
			{
				return true;
			}

			if(_rotateTween != null && _rotateTween.IsPlaying())
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Waits two seconds of scaled game time and then ends; Start launches it once.
		/// </summary>
		private IEnumerator ShowFirstAd() 
		{
			yield return new WaitForSeconds(2.0f);
		}
}
