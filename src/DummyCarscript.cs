/*
 * Drives an automatic demo run: about once a second a step counter fires a jump, a lane change
 * right and one left, then wraps. On the second pass, the step after the jump saves a completion
 * flag, disables and hides the car and switches the game to the sub menu. Lanes sit at x 0, 4 and
 * 8, and the turn clips play 1.8 times faster.
 */
using UnityEngine;

public class DummyCarscript : MonoBehaviour
{
		
	public GUIStyle leftSteer, rightSteer, brake, HelicopterMode, slide, GunMode, punchMode, inputStyle;
	GUIStyle style = new GUIStyle ();
	GUIStyle speedStyle = new GUIStyle ();
	public static int helicopterCount;
	public static int GunCount;
	public static int BoxingPunchCount;
	/// <summary>
	/// Step index of the demo: 1 jump, 2 right or finish, 3 left; anything higher resets to 0 and
	/// marks the first pass done.
	/// </summary>
	public static int counter;
	public GameObject camera2d, gun, punch1, punch2, punch3, TopGun, laserBeam, shadow;
	public static bool isGrounded;
	
	public static bool right_prsd, left_prsd, jump_prsd;
	public static bool right, left;
	public static bool speedUp ;
	public static bool jumpPrsd,btnDown;	
	public static bool helicopterMode,gunMode;
	public int carDir;
	public int gearShift;
	/// <summary>
	/// Starts at 1 so the first frame enters the countdown branch, not the step branch.
	/// </summary>
	public static float speedUpTime= 1;
	public static bool flyCounterFlag;
	public static bool punchVisibility;
	public int flyCounter;
	public static float carSpeed;
	public static float carGroundPos, newdir;
	public static bool loopOnce1, loopOnce2, counterZero;
	public static float currnt_pos,currnt_pos1;
	string carAnimation;
	AudioClip engine_sound;
	Vector3 Start_POS;
	public static float tempTime;
	
	private FlickControl swipe;
	private FlickControl.FlickType swipeType;
	public static float ypos = 1.3f;
	
	public static MeshRenderer HelicopterFan;
	Texture2D fake;
	bool btn_prsd;
	GameObject[] bulletTemp;
	private static Car_Script _Carinstance;
	public static bool rightTrue, leftTrue;
	public static bool trainMode;
	public static float cameraRotation;
	public static bool jump;
	void Awake()
	{
		// counter and counterZero are static, so each new demo car starts from step zero of its first pass.
		counter =0;
		counterZero = false;
	}

		// Use this for initialization
		void Start ()
		{
				jumpPrsd = false;
				tempTime = Time.time;
				transform.GetChild(0).animation["RightTurn"].normalizedSpeed = transform.GetChild(0).animation["RightTurn"].normalizedSpeed * 1.8f;
				transform.GetChild(0).animation["LeftTurn"].normalizedSpeed = transform.GetChild(0).animation["LeftTurn"].normalizedSpeed * 1.8f;

				

				shadow = GameObject.Find("Shadows");
				ThirdPersonController.walkSpeed = 50f;
				ThirdPersonController.v = 1.0f;
		}
		/// <summary>
		/// Looks up the scene's Car_Script once and caches it in the static field for later calls.
		/// </summary>
		public static Car_Script SharedInstance
		{
			get
			{
				if(_Carinstance == null)
				{
					_Carinstance = FindObjectOfType(typeof(Car_Script)) as Car_Script;
				}
				return _Carinstance;
			}
		}
		
		// Update is called once per frame
		void Update ()
		{					
			if (speedUpTime > 0)
			{
					// The cast truncates toward zero, so the value drops to 0 once more than one
					// second has passed since tempTime; for example, 1.2 s elapsed gives (int)0.8
					// = 0, and the next frame takes a step.
					speedUpTime = (int)(2 - (Time.time - tempTime));
			}
			
			else
			{
				speedUpTime = 1;	
				counter++;
				switch(counter)
				{
				case 1: jump = true;
								break;
								
				case 2:
					if(counterZero)
					{				
						PlayerPrefs.SetInt("counterZeroStatus", 1);
						GetComponent<ThirdPersonController>().enabled = false;
				GetComponent<DummyCarscript>().enabled = false;
						gameObject.SetActive(false);
						GameControl.Button_Clicked = GameControl.Game_States.Sub_Menu_State;
					}
					
					else
						right = true;
					break;				
				case 3: left = true;
								break;
				default: counter = 0;
					counterZero = true;
					break;
				}
					

					// Restarting the timer here is what spaces the steps about a second apart.
					tempTime = Time.time;
			
			}
			
			// Only one of jump, right and left is handled per frame, with jump checked first.
			if (jump)
			{
					ThirdPersonController.lastJumpButtonTime=Time.time;
					transform.GetChild(0).animation.Play("Rotate");
					jump = false;
			}
			else if (right)
			{
							transform.GetChild(1).audio.Play();

							// Only an x of 0 or 4 maps to a new lane; at any other x, currnt_pos
							// keeps its previous static value.
							switch ((int)transform.position.x)
							{
								case 0: currnt_pos = 4;
									break;
									
								case 4:
										currnt_pos = 8;
									break;
									
							}
							
							transform.GetChild(0).animation.Play("LeftTurn");
				transform.position = new Vector3 (currnt_pos, transform.position.y, transform.position.z);
							right = false;	
			}
			else if (left)
			{
							transform.GetChild(1).audio.Play();
							switch ((int)transform.position.x)
							{
								case 8:
											currnt_pos = 4;
											break;
								
								case 4: currnt_pos = 0;		
											break;
							}
							
				transform.GetChild(0).animation.Play("RightTurn");
				transform.position = new Vector3 (currnt_pos, transform.position.y, transform.position.z);
				left = false;	
			}
		}
}
