using UnityEngine;

/// <summary>
/// The mouth of the space tunnel. GameControl switches its collider on when a space tunnel is laid;
/// the car driving in starts the space level.
/// </summary>
public class TunnelSpaceCollider : MonoBehaviour
{
	public static int spaceCount;
	public static bool inSpaceMode;
	public static bool onlyOnce;
	public static float resetNeonTunnelPosition;

	void Update()
	{
		// The neon tunnel goes once the car has left it.
		GameControl gameControl = GameControl.SharedInstance;
		if(gameControl.car.transform.position.z > resetNeonTunnelPosition)
		{
			gameControl.neonTunnel1.SetActive(false);
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.name != "Car" || onlyOnce || inSpaceMode)
		{
			return;
		}
		onlyOnce = true;
		inSpaceMode = true;
		spaceCount = 1;

		GameControl gameControl = GameControl.SharedInstance;
		gameControl.inSpaceLevel = true;
		GameControl.SpaceBtnClick = GameControl.SpaceStates.SpaceIngameState;
		GameControl.tempTime = Time.time;
		gameControl.tunnelOffInSpace();
		Car_Script.SharedInstance.inSpaceGunDisable();
		if(!UIScript.backgroundMusic)
		{
			gameControl.audio.clip = gameControl.spaceBgAudio;
			gameControl.audio.Play();
		}
		gameControl.generateSpaceObstacle(0);
	}
}
