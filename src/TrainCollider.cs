using UnityEngine;

/// <summary>
/// On each tunnel of the two roads. While its tunnel shows, the car driving in brings the trains and
/// maybe the upside-down camera; driving out onto the other road puts that road back.
/// </summary>
public class TrainCollider : MonoBehaviour
{
	public static int trainColliderCounter;

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.name == "Car" && GetComponent<MeshRenderer>().enabled)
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
		if(other.gameObject.name == "Car" && GetComponent<MeshRenderer>().enabled)
		{
			ThirdPersonController.trainMode = false;
			Car_Script.trainMode = false;
			// The car drives onto the other road.
			GameControl.SharedInstance.resetRoad(transform.parent.name == "Road1" ? "Road2" : "Road1");
		}
	}
}
