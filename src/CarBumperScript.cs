using UnityEngine;

/// <summary>
/// On the car's bumper: picks up power-ups and coins and ends the run when the car hits an enemy car
/// or an obstacle. The shield of the boxing gloves blasts what it hits for 10 s.
/// </summary>
public class CarBumperScript : MonoBehaviour
{
	public static GameObject sound2;
	public static GameObject car;
	public static MeshRenderer coinsplashrendr;
	public static bool shieldDisplay;
	public static bool helicopterDisplay;
	public static bool gravelHit;
	bool blinkEnding;

	private static CarBumperScript _instance;
	public static CarBumperScript SharedInstance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof(CarBumperScript)) as CarBumperScript;
			}
			return _instance;
		}
	}

	void Awake()
	{
		sound2 = gameObject;
		car = transform.parent.GetChild(0).gameObject;
		coinsplashrendr = GameObject.Find("CoinSplash").GetComponent<MeshRenderer>();
	}

	void Update()
	{
		// The blinking after a helicopter ride stops 2 s after the ride ends.
		if(helicopterDisplay && !Car_Script.helicopterMode && !blinkEnding)
		{
			blinkEnding = true;
			Invoke("helicopterBlinkOver", 2.0f);
		}
	}

	void helicopterBlinkOver()
	{
		Car_Script.invokeCancelStatus = true;
		helicopterDisplay = false;
		blinkEnding = false;
	}

	public void disableShield()
	{
		shieldDisplay = false;
		Car_Script.punchVisibility = true;
	}

	void OnTriggerEnter(Collider other)
	{
		string otherName = other.gameObject.name.Replace("(Clone)", "");
		GameObject camera2d = GameControl.SharedInstance.camera2d;

		if(otherName == "HelicopterPowerUp" || otherName == "GunPowerUp" || otherName == "BoxingPunchPowerUp")
		{
			switch(otherName)
			{
			case "HelicopterPowerUp":
				Car_Script.helicopterCount = 1;
				Car_Script.HelicopterFan.enabled = true;
				break;
			case "GunPowerUp":
				Car_Script.GunCount = 1;
				break;
			case "BoxingPunchPowerUp":
				Car_Script.BoxingPunchCount = 1;
				shieldDisplay = true;
				CancelInvoke("disableShield");
				Invoke("disableShield", 10.0f);
				break;
			}
			if(!UIScript.internalSound)
			{
				camera2d.transform.GetChild(2).audio.clip = GameControl.SharedInstance.powerUpAudio;
				camera2d.transform.GetChild(2).audio.Play();
			}
			Destroy(other.gameObject);
		}

		if(other.gameObject.tag == "coins" || other.gameObject.tag == "Acoins")
		{
			coinsplashrendr.enabled = true;
		}

		if(other.gameObject.tag == "enemyCars" || otherName == "train" || otherName == "TrainBarricade" || otherName == "UnderConstructionBoard" || otherName == "rocks")
		{
			// Nothing hits a flying car, nor one that still blinks after its ride.
			if(Car_Script.helicopterMode || helicopterDisplay)
			{
				return;
			}
			if(shieldDisplay)
			{
				Instantiate(ThirdPersonController.explosionTemp, other.transform.position, transform.rotation);
				Destroy(other.gameObject);
				return;
			}
			gravelHit = true;
			car.animation.Play("Rotate");
			GameControl.SharedInstance.hitEffectOver = true;
			GameControl.Button_Clicked = GameControl.Game_States.GameOver_State;
		}
	}
}
