/*
 * Drives the player car in a three-lane runner: Update reads swipes, queues left/right turns and
 * jumps, and flies the car in helicopter mode, while OnGUI handles the pickup counters
 * (helicopter, gun, gloves), gear speed-ups and the helicopter climb. Most state is public static,
 * so other scripts set flags such as helicopterCount, GunCount or punchVisibility, and this script
 * consumes and resets them on its next frame. Timed power-ups end through Invoke callbacks
 * (HelicopterDownDelay, GunVisibilityDelay). A game-over, restart, play or menu signal resets
 * everything, then whenGameover disables this component.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

public class Car_Script : MonoBehaviour
{
	public static int helicopterCount = 0;
	public static int GunCount = 0;
	public static int BoxingPunchCount = 0;
	public static bool helicopterMode = false;
	public static bool gunMode = false;
	/// <summary>
	/// Pickup triggers: another script sets a counter to 1, and OnGUI applies the power-up and sets
	/// it back to 0.
	/// </summary>
	public int carDir, gearShift;
	/// <summary>
	/// Top walk speed. OnGUI adds 10 per gear, so 40 gives four gear steps, and Update compares
	/// carSpeed against 40/10 = 4 in integer division.
	/// </summary>
	public static int walkSpeedCount = 40;
	public static float speedUpTime = 1.0f;
	public static float ypos = 1.3f;
	
	public static bool isGrounded = false;
	
	public static bool right_prsd = false;
	public static bool left_prsd = false;
	public static bool jump_prsd = false;
	public static bool right = false;
	public static bool left = false;
	public static bool speedUp = false;
	public static bool jumpPrsd = false;
	
	public GameObject gun, punch1, punch2, punch3, TopGun, laserBeam, shadow, mainCamera, carChild, shadow1, helifan;
	
	public static bool btnDown = false;
	
	public static int justOneLoopStatus;
	public static bool flyCounterFlag = false;
	public int flyCounter = 0;
	/// <summary>
	/// justOneLoop is true once the first helicopter intro has run, and only then does Update fly
	/// the car; justOneloop2 stops Update from scheduling GunVisibilityDelay more than once per gun
	/// activation.
	/// </summary>
	public static bool justOneLoop = false, justOneloop2 = false;
	public static bool punchVisibility = false;
	
	public static float carSpeed = 0.0f;
	
	public static bool loopOnce1 = false;
	public static bool loopOnce2 = false;
	public static bool rightTrue = false, leftTrue = false, trainMode = false;
	
	/// <summary>
	/// Blink phase used by rendrhelicopter: 0 means show on the next call, 2 means hide.
	/// </summary>
	public int rendrTimeDelay = 0;
	public static bool helicanceled = false;
	
	public static bool justOnce = false;
	public static bool invokeCancelStatus = false;
	
	private string carAnimation;
	private AudioClip engine_sound, previousClip;
	
	private Vector3 Start_POS;
	public static float newdir = 0;
	
	public static float currnt_pos = 0;
	public static float currnt_pos1 = 0;
	
	public static float tempTime;
	
	public static MeshRenderer HelicopterFan;
	public static MeshRenderer carRendr, shadowrendr;
	
	public Texture2D accelerometer;
	
	public int xpos2 = 1450, ypos2 = 240, width2 = 230, height2 = 16;
	
	public GUIStyle sliderThumb, sliderLine;
	public static float hSliderValue = 0.0f;
	public static float cameraRotation = 0;
	
	bool btn_prsd = false;
	bool helicop = false;
	public static bool helicopterdisplay = false;
	
	GameObject[] bulletTemp;
	GameObject[] coinsTemp;
	MeshRenderer gunRendr;
	
	FlickControl flickObj;
	
	Tween _turnTween;
	private float _turnTweenTime = 0.3f;
	public List<FlickControl.FlickType> _flickTypeList;
	
	#region UTILITY
	private static Car_Script _Carinstance;
	
	/// <summary>
	/// Returns the cached instance, searching the scene only while the cache is null.
	/// </summary>
	public static Car_Script SharedInstance
	{
		get
		{
			if(_Carinstance == null)
			{
				_Carinstance = (Car_Script)FindObjectOfType(typeof(Car_Script));
			}
			return _Carinstance;
		}
	}
	#endregion
	
	void OnEnable()
	{
		// Holds pending Left/Right swipes in arrival order; Update caps it at 5 and HandleTurn
		// removes one at a time.
		_flickTypeList = new List<FlickControl.FlickType>();
	}
	
	void Awake () {
		flickObj = new FlickControl(false);
	}

	void Start()
	{
		
		
		hSliderValue = 4.0f;
		jumpPrsd = false;
		tempTime = Time.time ;
		// Both turn clips play 1.8 times faster than their authored speed so they fit the 0.1 s
		// lane tween.
		transform.GetChild(0).animation["RightTurn"].normalizedSpeed = transform.GetChild(0).animation["RightTurn"].normalizedSpeed * 1.8f;
		transform.GetChild(0).animation["LeftTurn"].normalizedSpeed = transform.GetChild(0).animation["LeftTurn"].normalizedSpeed * 1.8f;
		ThirdPersonController.walkSpeed = 0.0f;
		mainCamera = GameObject.Find("Main Camera");
		gun = GameObject.Find("Gun 1");
		gunRendr = gun.GetComponent<MeshRenderer>();
		punch1 = GameObject.Find("Glove1");
		punch2 = GameObject.Find("Glove2");
		punch3 = GameObject.Find("Glove3");
		TopGun = GameObject.Find("ZopGun");
		laserBeam = GameObject.Find("LaserBeam");
		HelicopterFan = transform.GetChild(2).GetComponent<MeshRenderer>();
		shadow1 = GameObject.Find("Shadows");
		carChild = GameObject.Find("car");
		carRendr = carChild.GetComponent<MeshRenderer>();
		shadow = GameObject.Find("Shadows");
		shadowrendr = shadow.GetComponent<MeshRenderer>();
		helifan = transform.GetChild(2).gameObject;
		
		// The stored flag records whether the helicopter intro has been seen. If the key is
		// missing it is written as 0 and justOneLoopStatus keeps its current static value; values
		// other than 0 or 1 leave justOneLoop unchanged.
		if(PlayerPrefs.HasKey("helicopterDetail")){
			justOneLoopStatus = PlayerPrefs.GetInt("helicopterDetail");
		}else
			PlayerPrefs.SetInt("helicopterDetail", 0);
		
		switch (justOneLoopStatus){
			case 0:
				justOneLoop = false;
			break;
				
			case 1:
				justOneLoop = true;	
			break;
			
		}
		
		currnt_pos = transform.position.x;
		
		
	}
	
	void rendrhelicopter()
	{
		
		
		// Toggles visibility on each call. Starting at 0 it shows the car and then increments to
		// 2; the next call hides it, sets -1 and increments back to 0. With InvokeRepeating at 0.1
		// s the car blinks every 0.1 s until CancelInvoke.
		if(rendrTimeDelay == 0){
			rendrTimeDelay = 1;
			carRendr.enabled = true;
			shadowrendr.enabled = true;
		}
		else {
			rendrTimeDelay = 2;
			carRendr.enabled = false;	
			shadowrendr.enabled = false;
			rendrTimeDelay = -1;
		}
		rendrTimeDelay ++;
		
	}

	void Update()
	{
		
		
		// Schedules the 10 s gun timeout only once per activation, because GunVisibilityDelay
		// clears justOneloop2 again.
		if(gunRendr.enabled)
		{
			if(!justOneloop2)
			{
				Invoke("GunVisibilityDelay", 10.0f);
				justOneloop2 = true;
			}
		}
	
		// Below gear 4 this works as a roughly 0.5 s timer: (int)(1.5 - elapsed) stays 1 until
		// elapsed passes 0.5 s, then truncates to 0. For example, at 0.6 s, 0.9 becomes 0. On the
		// next frame speedUp is raised for OnGUI and the clock restarts.
		if(carSpeed < Car_Script.walkSpeedCount/10){
			if(speedUpTime > 0)
			{
			     speedUpTime = (int)(3.0f/2.0f - (Time.time - tempTime));
			}else
			{
				speedUpTime = 1.0f;
				Car_Script.speedUp = true;	
				tempTime = Time.time;
				
			}
		}
		
		
		// Resets every mode when helicopter and train modes are both active, or on game over,
		// play, menu or restart. Pickup coins survive only while the resurrection pop-up is
		// showing.
		if((Car_Script.helicopterMode == true && Car_Script.trainMode == true) || GameControl.Button_Clicked == GameControl.Game_States.GameOver_State || GameControl.SharedInstance.playPressed || GameControl.SharedInstance.menuPressed || GameControl.SharedInstance.restartStatus == true)
		{
			if(Car_Script.helicopterMode == true)
				transform.position = new Vector3(4, transform.position.y, transform.position.z);
			Car_Script.helicopterMode = false;
			Car_Script.trainMode = false;
			transform.GetChild(2).GetComponent<MeshRenderer>().enabled = false;
			Car_Script.ypos = 1.3f;
			
			
			if(UIScript.internalSound == false)
				CarBumperScript.sound2.audio.clip =  null;
				
			if(GameControl.SharedInstance.resurrectionPopUp == false)
			{
			
				coinsTemp = GameObject.FindGameObjectsWithTag("coins");
				for (int i = 0; i<coinsTemp.Length;i++)
					Destroy(coinsTemp[i]);
			}
			
			GetComponent<ThirdPersonController>().enabled = true;
			carRendr.enabled = true;
			ThirdPersonController.gravity = 100.0f;
			btn_prsd = false;
			CancelInvoke();
		}
		
		if(punchVisibility == true)
		{
			PunchVisibilityDelay();
			punchVisibility = false;
		}
		
	
		// helicanceled is set when the helicopter starts but is only consumed here after
		// helicopter mode ends, so the car starts blinking at landing.
		if(!helicopterMode){
			if(helicanceled == true)
			{
			InvokeRepeating("rendrhelicopter",0.1f,0.1f);
			helicanceled = false;
			
			}
			
			if(invokeCancelStatus==true){
				CancelInvoke();
				carRendr.enabled = true;
				invokeCancelStatus = false;
			}
		
			if(!GameControl.pausePrss)
			{
				// An up swipe jumps at once. btnDown and jumpPrsd block repeats until the mouse is
				// released, which OnGUI detects. Left and right swipes are only queued.
				if(flickObj.GetFlick() == FlickControl.FlickType.Up){
					shadow.GetComponent<MeshRenderer>().enabled = false;
					transform.GetChild(3).GetComponent<MeshRenderer>().enabled = false;
					btn_prsd = false;
					if(!btnDown)
					{
						if(!jumpPrsd){
							ThirdPersonController.gravity =150.0f;
							jumpPrsd = true;
						}
						mainCamera.transform.GetChild(0).audio.clip = GameControl.SharedInstance.jumpAudio;
						mainCamera.transform.GetChild(0).audio.Play();
						ThirdPersonController.lastJumpButtonTime = Time.time;
							
					}
					btnDown = true;
				}
				else if(flickObj.GetFlick() == FlickControl.FlickType.Right){
					if(_flickTypeList.Count < 5) {
						_flickTypeList.Add(FlickControl.FlickType.Right);
					}
				}
				else if(flickObj.GetFlick() == FlickControl.FlickType.Left){
					if(_flickTypeList.Count < 5) {
						_flickTypeList.Add(FlickControl.FlickType.Left);
					}
				}
				
				// At most one queued turn runs per frame, and only when no lane tween is playing.
				if(_flickTypeList.Count != 0) { HandleTurn(); }
			}
		}
		else if(helicopterMode == true && justOneLoop == true)
		{
			// Climbs at 10 units per second until it reaches at least 14, while moving forward at
			// 60 units per second and steering by tilt.
			if(Car_Script.ypos < 14){
				Car_Script.ypos += Time.deltaTime*10;
			}
			transform.position = new Vector3(transform.position.x, ypos, transform.position.z);
			if(GameControl.pausePrss == false)
			{
				carControl();		
				transform.Translate(Vector3.forward * 60.0f * Time.deltaTime);
			}
		}
		
		if(GameControl.Button_Clicked == GameControl.Game_States.GameOver_State || GameControl.SharedInstance.restartStatus == true)
		{
			whenGameover();
		}
	}
	
	public void whenGameover()
	{
		// Disables this component, so Update and OnGUI stop running. An active gun is removed
		// straight away instead of waiting for its timer.
		GetComponent<Car_Script>().enabled = false;
		if(gunMode)
		{
			CancelInvoke("GunVisibilityDelay");
			GunVisibilityDelay();
		}
	}
	
	public void inSpaceGunDisable()
	{
		if(gunMode)
		{
			CancelInvoke("GunVisibilityDelay");
			GunVisibilityDelay();
		}
	}
	
	public void carControl()
	{
	
		if(!GameControl.SharedInstance.inSpaceLevel)
		{
			// Tilt steering stays between x = 0 and x = 8. Inside that range the tilt value scales
			// the motion. At or below 0 only a positive tilt moves the car, at a fixed 15 units
			// per second, and at 8 or more only a negative tilt moves it.
			if(transform.position.x < 8)
			{
				if(transform.position.x > 0)
				{
					transform.Translate(Time.deltaTime * Input.acceleration.x*15.0f, 0.0f, 0.0f);
				}
				else 
				{
					if(Input.acceleration.x > 0){
						transform.Translate( Vector3.right * Time.deltaTime * 15.0f );
					
					}
				}
			}
			else if(transform.position.x >= 8)
			{	
				if(Input.acceleration.x < 0){
					transform.Translate( Vector3.left * Time.deltaTime * 15.0f );
					
				}
				
			}
		}
	}
	

	
	void OnGUI(){
		// Scales the GUI from a 768x1024 reference layout to the actual screen, so the rectangles
		// below are in reference pixels.
		GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3 (Screen.width / 768f,
                                  Screen.height / 1024f, 1));
		GUI.depth = -1;
		
		if(helicopterMode && justOneLoop == false)
			GUI.DrawTexture(new Rect(75,150,616,646), accelerometer);
		// Each speed-up adds 10 to the walk speed and one gear to carSpeed, capped at 5, then
		// plays that gear's clip. For example, carSpeed 2 loads
		// "Sounds/soundsformadcar/gear2-drive".
		if(speedUp == true)
		{
			if(ThirdPersonController.walkSpeed < walkSpeedCount)
			{
				if(Car_Script.carSpeed < 5)
				Car_Script.carSpeed++;
				ThirdPersonController.walkSpeed += 10;
				audio.clip = Resources.Load("Sounds/soundsformadcar/gear" +Car_Script.carSpeed+ "-drive") as AudioClip;
				audio.Play();
		
			
			}
			if(TunnelSpaceCollider.inSpaceMode == false)
				ThirdPersonController.v = 1.0f;
			speedUp = false;
		}
		
		// Starting the helicopter first removes the gun and shield. On the first run it records
		// the intro as seen and enables the fan 2 s later. The flight ends after 10 s through
		// HelicopterDownDelay.
		if(helicopterCount == 1)
		{
			if(gunMode == true)
			{
				CancelInvoke("GunVisibilityDelay");
				GunVisibilityDelay();
			}
			if(CarBumperScript.shieldDisplay)
			{
				CarBumperScript.SharedInstance.disableShield();
			}
			
			if(!justOneLoop)
			{
		     helifan.GetComponent<TeliFanScript>().enabled = false;
		     PlayerPrefs.SetInt("helicopterDetail", 1);
				Invoke("helicopterDisplayStatus", 2.0f);
			}
			Invoke("displayStatusHelicopter", 1f);
			rendrTimeDelay = 0;
			CarBumperScript.helicopterDisplay = true;
			ThirdPersonController.shadowOnce = false;
			Car_Script.trainMode = false;
			Car_Script.helicopterMode = true;
			btn_prsd = true;
			CarBumperScript.sound2.audio.clip = GameControl.SharedInstance.helicopterAudio;
			CarBumperScript.sound2.audio.Play();
			Invoke("HelicopterDownDelay", 10.0f);
			helicopterCount = 0;
			helicanceled = true;
		}
		
		if(GunCount == 1)
		{
			if(CarBumperScript.shieldDisplay)
			{
				CarBumperScript.SharedInstance.disableShield();
			}
			BulletScript.destroyBullets = false;
			Car_Script.gunMode = true;
			GunScript.bulletGenerate = false;
			gun.GetComponent<MeshRenderer>().enabled = true;
			TopGun.GetComponent<GunScript>().enabled = true;
			Invoke("GunVisibilityDelay", 10.0f);
			GunCount = 0;
		}
		
		if(BoxingPunchCount == 1)
		{
			punch1.GetComponent<MeshRenderer>().enabled = true;
			punch2.GetComponent<SkinnedMeshRenderer>().enabled = true;
			punch3.GetComponent<MeshRenderer>().enabled = true;
			BoxingPunchCount = 0;
		}
		
	
		
		// While the helicopter is lifting, each GUI call moves the car's height a deltaTime
		// fraction of the way toward 10.
		if(btn_prsd == true)
		{
			float y = Mathf.Lerp(transform.position.y, 10, Time.deltaTime);
			transform.position = new Vector3(transform.position.x, y, transform.position.z);					
		}

	// Releasing the touch re-arms jumping.
	if(Input.GetMouseButtonUp(0))
		{
			btnDown = false;
			jumpPrsd = false;
		}
		
		
	}
	
			
			
	void displayStatusHelicopter()
	{
		helicopterdisplay = true;
	}
	
	/// <summary>
	/// Ends the helicopter: snaps to the middle lane (x = 4) at ground height, clears coins and the
	/// rotor sound, and hands control back to ThirdPersonController with gravity 25.
	/// </summary>
	void HelicopterDownDelay()
	{
		transform.position = new Vector3(4, transform.position.y, transform.position.z);
		coinsTemp = GameObject.FindGameObjectsWithTag("coins");
		for (int i = 0; i<coinsTemp.Length;i++)
			Destroy(coinsTemp[i]);
		CarBumperScript.sound2.audio.clip =  null;
		Car_Script.ypos = 1.3f;
		transform.GetChild(2).GetComponent<MeshRenderer>().enabled = false;
		helicopterMode = false;
		btn_prsd = false;
		GetComponent<ThirdPersonController>().enabled = true;
		ThirdPersonController.gravity = 25.0f;
	}
	/// <summary>
	/// Removes the gun and its effects. It is also called directly to end the gun early. Clearing
	/// justOneloop2 lets the next activation schedule a fresh timeout.
	/// </summary>
	public void GunVisibilityDelay()
	{
		gunMode = false;
		BulletScript.destroyBullets = true;
		TopGun.GetComponent<GunScript>().enabled = false;
		gun.GetComponent<MeshRenderer>().enabled = false;
		BulletScript.effectRendr.enabled = false;
		justOneloop2 = false;
	}
	
	void PunchVisibilityDelay()
	{
		punch1.GetComponent<MeshRenderer>().enabled = false;
		punch2.GetComponent<SkinnedMeshRenderer>().enabled = false;
		punch3.GetComponent<MeshRenderer>().enabled = false;
	}
	
	void helicopterDisplayStatus()
	{
		helifan.GetComponent<TeliFanScript>().enabled = true;
		justOneLoop = true;
	}
	
	bool IsTurnTweenPlaying() { return false; }
	void OnStartTurnTween() {
		
	}
	/// <summary>
	/// Lanes sit at x = 0, 4 and 8. Normally right moves 0→4 or 4→8; with the camera turned 180°
	/// the direction mirrors, giving 8→4 and 4→0. If x is not exactly a lane value after the int
	/// cast, the previous target is reused.
	/// </summary>
	void TurnRight() {
		mainCamera.transform.GetChild(0).audio.clip = GameControl.SharedInstance.carSkidAudio;
		mainCamera.transform.GetChild(0).audio.Play();
		if(cameraRotation != 180)
		{
			switch((int)transform.position.x)
			{
			case 0:
				currnt_pos = 4;
				break;
				
			case 4:
				currnt_pos = 8;
				break;
			}
			
			_turnTween = transform.DOMoveX(currnt_pos, 0.1f)
				.OnComplete(() =>
				{
				
				})
					.OnStart(OnStartTurnTween);
				
			if(transform.GetChild(0).animation.isPlaying == false)
				transform.GetChild(0).animation.Play("LeftTurn");
		}
		else
		{
			switch((int)transform.position.x)
			{
			case 8:
				currnt_pos = 4;
				break;
				
			case 4:
				currnt_pos = 0;
				break;
			}
			
			_turnTween = transform.DOMoveX(currnt_pos, 0.1f)
				.OnComplete(() =>
				{
				
				});
			if(transform.GetChild(0).animation.isPlaying == false && Car_Script.left == false)
				transform.GetChild(0).animation.Play("RightTurn");
		}
	}
	
	/// <summary>
	/// Mirror of TurnRight: normally 8→4 and 4→0, and with the camera at 180° it goes 0→4 and 4→8.
	/// </summary>
	void TurnLeft() {
		mainCamera.transform.GetChild(0).audio.clip = GameControl.SharedInstance.carSkidAudio;
		mainCamera.transform.GetChild(0).audio.Play();
		if(cameraRotation != 180)
		{
			switch((int)transform.position.x)
			{
			case 8:
				currnt_pos = 4;
				break;
				
			case 4:
				currnt_pos = 0;
				break;
			}
			
			if(transform.GetChild(0).animation.isPlaying == false && Car_Script.left == false)
				transform.GetChild(0).animation.Play("RightTurn");
			
			_turnTween = transform.DOMoveX(currnt_pos, 0.1f)
				.OnComplete(() =>
				{
				
				})
					.OnStart(OnStartTurnTween);
		}
		else
		{
			switch((int)transform.position.x)
			{
			case 0:
				currnt_pos = 4;
				break;
				
			case 4:
				currnt_pos = 8;
				break;
			}
			
			
			if(transform.GetChild(0).animation.isPlaying == false)
				transform.GetChild(0).animation.Play("LeftTurn");
			
			
			_turnTween = transform.DOMoveX(currnt_pos, 0.1f)
				.OnComplete(() =>
				{
				
				});
		}
	}
	
	void Jump() {	
		shadow.GetComponent<MeshRenderer>().enabled = false;
		transform.GetChild(3).GetComponent<MeshRenderer>().enabled = false;
		btn_prsd = false;
		if(!btnDown)
		{
			if(!jumpPrsd){
				ThirdPersonController.gravity =150.0f;
				jumpPrsd = true;
			}
			mainCamera.transform.GetChild(0).audio.clip = GameControl.SharedInstance.jumpAudio;
			mainCamera.transform.GetChild(0).audio.Play();
			ThirdPersonController.lastJumpButtonTime = Time.time;
		
		}
		btnDown = true;
	}
	
	/// <summary>
	/// Waits for the running lane tween, then takes the oldest swipe. A swipe that would leave the
	/// road is discarded without moving. For example, a Right swipe at x = 8 with the camera not
	/// rotated is dropped.
	/// </summary>
	void HandleTurn() {
		if(_turnTween != null && _turnTween.IsPlaying()) return;
		
		// If Turn Left
		if(_flickTypeList[0] == FlickControl.FlickType.Left) {
			if(transform.position.x == 0 && cameraRotation != 180)
			{
				_flickTypeList.RemoveAt(0);
				return;
			}
			else if(cameraRotation == 180)
			{
				if(transform.position.x == 8)
				{
					_flickTypeList.RemoveAt(0);
					return;
				}	
			}
			
			TurnLeft();
			_flickTypeList.RemoveAt(0);
		}
		// If Turn Right
		else if(_flickTypeList[0] == FlickControl.FlickType.Right) {
			if(transform.position.x == 8 && cameraRotation != 180)
			{
				_flickTypeList.RemoveAt(0);
				return;
			}
			else if(cameraRotation == 180)
			{
				if(transform.position.x == 0)
				{
					_flickTypeList.RemoveAt(0);
					return;
				}
					
			}
			
			TurnRight();
			_flickTypeList.RemoveAt(0);
		}
		else if(_flickTypeList[0] == FlickControl.FlickType.Up) {
			Jump();
			_flickTypeList.RemoveAt(0);
		}
	}
}
