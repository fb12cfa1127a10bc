using UnityEngine;

/// <summary>
/// On the green enemy cars. Each one the car jumps over counts once: here, in the total of jumps and
/// in the saved count.
/// </summary>
public class GreenCar : MonoBehaviour
{
	public static int greenCarCount;
	public static int totalJumpCount;
	float lastCarZ = float.MaxValue;

	void Update()
	{
		if(JumpedOver(transform, ref lastCarZ))
		{
			greenCarCount++;
			Counted("greenCarCount");
		}
	}

	/// <summary>
	/// True in the frame the car passes the enemy's z in its lane more than 1 above it.
	/// </summary>
	public static bool JumpedOver(Transform enemy, ref float lastCarZ)
	{
		Vector3 car = GameControl.SharedInstance.car.transform.position;
		bool over = lastCarZ < enemy.position.z && car.z >= enemy.position.z
			&& Mathf.Abs(car.x - enemy.position.x) < 2.0f && car.y > enemy.position.y + 1.0f;
		lastCarZ = car.z;
		return over;
	}

	public static void Counted(string savedCount)
	{
		totalJumpCount++;
		PlayerPrefs.SetInt(savedCount, PlayerPrefs.GetInt(savedCount) + 1);
	}
}
