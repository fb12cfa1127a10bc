using UnityEngine;

/// <summary>
/// Keeps the main camera level with the car: its z follows the car's, less distance, and its x and y
/// stay as they are.
/// </summary>
public class ThirdPersonCamera : MonoBehaviour
{
	public float distance = 0.0f;
	GameObject mainCamera;

	void Awake()
	{
		mainCamera = GameObject.Find("Main Camera");
	}

	void LateUpdate()
	{
		Vector3 pos = mainCamera.transform.position;
		mainCamera.transform.position = new Vector3(pos.x, pos.y, transform.position.z - distance);
	}
}
