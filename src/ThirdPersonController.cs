using UnityEngine;

/// <summary>
/// Drives a car forward at walkSpeed * v and makes it jump. The values are static, so the game and
/// the menu demo car share them. Helicopter mode moves the car itself, so nothing is done then.
/// </summary>
public class ThirdPersonController : MonoBehaviour
{
	public static float walkSpeed;
	public static float v;
	public static float gravity = 20.0f;
	public static float lastJumpButtonTime = -10.0f;
	public static bool trainMode;
	public static bool shadowOnce;
	public static GameObject explosionTemp;

	// A jump rises this high above the ground.
	float jumpHeight = 4.0f;
	float verticalSpeed = 0.0f;
	GameObject shadow;

	void Awake()
	{
		explosionTemp = Resources.Load("Prefabs/Explosion") as GameObject;
		shadow = GameObject.Find("Shadows");
	}

	void Update()
	{
		if(Car_Script.helicopterMode)
		{
			return;
		}

		Vector3 pos = transform.position;
		pos.z += walkSpeed * v * Time.deltaTime;

		bool grounded = pos.y <= Car_Script.ypos && verticalSpeed <= 0.0f;
		// A jump pressed less than 0.2 s ago starts when the car is on the ground.
		if(grounded && Time.time - lastJumpButtonTime < 0.2f)
		{
			verticalSpeed = Mathf.Sqrt(2.0f * jumpHeight * gravity);
			grounded = false;
			shadowOnce = false;
		}

		if(!grounded)
		{
			pos.y += verticalSpeed * Time.deltaTime;
			verticalSpeed -= gravity * Time.deltaTime;
			if(pos.y <= Car_Script.ypos)
			{
				// Landing shows the shadow again, once per jump.
				pos.y = Car_Script.ypos;
				verticalSpeed = 0.0f;
				if(!shadowOnce && transform.childCount > 3)
				{
					shadow.GetComponent<MeshRenderer>().enabled = true;
					transform.GetChild(3).GetComponent<MeshRenderer>().enabled = true;
					shadowOnce = true;
				}
			}
		}
		transform.position = pos;
	}
}
