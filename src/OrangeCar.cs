using UnityEngine;

/// <summary>
/// On the orange enemy cars: counts each one the car jumps over, as GreenCar does.
/// </summary>
public class OrangeCar : MonoBehaviour
{
	public static int OrangeCarCount;
	float lastCarZ = float.MaxValue;

	void Update()
	{
		if(GreenCar.JumpedOver(transform, ref lastCarZ))
		{
			OrangeCarCount++;
			GreenCar.Counted("orangeCarCount");
		}
	}
}
