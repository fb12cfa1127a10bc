using UnityEngine;

/// <summary>
/// Spins the helicopter fan about its y axis while enabled.
/// </summary>
public class TeliFanScript : MonoBehaviour
{
	void Update()
	{
		transform.Rotate(0, 1080.0f * Time.deltaTime, 0);
	}
}
