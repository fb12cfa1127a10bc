/*
 * Two trigger checkpoints leapfrog the roads: when the object named Car leaves CheckPoint1,
 * obstacles are built on Road2, and leaving CheckPoint2 builds them on Road1. Each exit also
 * raises the shared checkpoint and road counts.
 */
using UnityEngine;

public class CheckPoint_Script : MonoBehaviour {

	public GameObject this_Obj;
	public GameObject Road1, Road2;

	public static int checkPointsCount;
	public static int CheckPoint1_Count;
	public static int waves;
	public static int remainingTime, newTime;
	public static int scoreDisplay, actualscore;
	public static int score=1000;
	public static int enemyCarsCount;	
	public static int checkPointCount;
	public static int roadCount;
	public static bool oddCheckPost;
	string checkpointName;
	public static bool powerUpJump;
	// Use this for initialization
	void Start () 
	{
		Road1 = GameObject.Find("Road1");
		Road2 = GameObject.Find("Road2");

		// Static, so every checkpoint's Start resets the shared time to 30.
		newTime = 30;
		// The name is cached here, so renaming the object after Start does not change which branch
		// runs.
		checkpointName = gameObject.name;
	}

	void OnTriggerExit(Collider other)
	{
		switch(checkpointName)
		{
			case "CheckPoint1":	if(other.gameObject.name == "Car")
								{
									checkPointCount ++;
									roadCount++;
									GameControl.SharedInstance.generateObstacles(Road2,"CheckPoint1");
								}
							break;
			
			case "CheckPoint2":	if(other.gameObject.name == "Car")
								{
									checkPointCount++;
									roadCount++;
									GameControl.SharedInstance.generateObstacles(Road1,"CheckPoint2");
								}
							break;						
		}
	}
	
	void LevelUp()
	{
		GameControl.SharedInstance.levelUP=false;
	}
}
