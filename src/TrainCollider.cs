using UnityEngine;

/// <summary>
/// On each tunnel of the two roads. The car driving in while its tunnel shows brings the trains and
/// maybe the upside-down camera; driving out of that tunnel onto the other road puts that road back.
/// </summary>
public class TrainCollider : MonoBehaviour
{
	public static int trainColliderCounter;
	bool carInTunnel;

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.name != "Car")
		{
			return;
		}
		carInTunnel = GetComponent<MeshRenderer>().enabled;
		if(carInTunnel)
		{
			trainColliderCounter++;
			ThirdPersonController.trainMode = true;
			Car_Script.trainMode = true;
			GameControl.SharedInstance.CameraRotation();
			GameControl.SharedInstance.GenerateTrain(gameObject);
		}
	}

	void OnTriggerExit(Collider other)
	{
		if(other.gameObject.name == "Car" && carInTunnel)
		{
			carInTunnel = false;
			ThirdPersonController.trainMode = false;
			Car_Script.trainMode = false;
			// The car drives onto the other road.
			GameControl.SharedInstance.resetRoad(transform.parent.name == "Road1" ? "Road2" : "Road1");
		}
	}
}
