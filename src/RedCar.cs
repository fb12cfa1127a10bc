using UnityEngine;

/// <summary>
/// On the red enemy cars: counts each one the car jumps over, as GreenCar does.
/// </summary>
public class RedCar : MonoBehaviour
{
	public static int redCarCount;
	float lastCarZ = float.MaxValue;

	void Update()
	{
		if(GreenCar.JumpedOver(transform, ref lastCarZ))
		{
			redCarCount++;
			GreenCar.Counted("redCarCount");
		}
	}
}
