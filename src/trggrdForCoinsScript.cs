using UnityEngine;

/// <summary>
/// The reward of a won space level: ten coins in the car's lane.
/// </summary>
public class trggrdForCoinsScript : MonoBehaviour
{
	public static void GenerateCoinsInSpace()
	{
		GameObject coin = Resources.Load("Prefabs/Coin") as GameObject;
		Vector3 carPos = GameControl.SharedInstance.car.transform.position;
		// From 30 ahead of the car, 10 apart.
		for(int i = 0; i < 10; i++)
		{
			Instantiate(coin, new Vector3(carPos.x, carPos.y, carPos.z + 30 + 10 * i), Quaternion.identity);
		}
	}
}
