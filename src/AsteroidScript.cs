/*
 * Keeps an obstacle's animation looping, removes its whole parent group once it falls more than
 * five units behind the car, and on a bumper hit runs the game-over sequence.
 */
using UnityEngine;

public class AsteroidScript : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (animation.isPlaying)
		{
				
		} 
		else
		{
			animation.Play();	
		}

		// Example: with the car at z 100 the cutoff is 95, so the asteroid is removed at z 94.9;
		// destroying the parent also removes its children.
		if (transform.position.z < GameControl.SharedInstance.car.transform.position.z - 5f)
		{
			Destroy(transform.parent.gameObject);
		}
	}

	void OnTriggerEnter(Collider other)
	{
		// Objects named ACoin share this script but never end the run.
		if (other.gameObject.name == "carBumper" && gameObject.name != "ACoin")
		{
			Car_Script.SharedInstance.whenGameover();
			if (!UIScript.backgroundMusic) 
			{
				Car_Script.SharedInstance.mainCamera.audio.mute = true;
			}
			if (!UIScript.internalSound) 
			{
				Car_Script.SharedInstance.mainCamera.transform.GetChild(0).audio.clip = GameControl.SharedInstance.carHitAudio;
				Car_Script.SharedInstance.mainCamera.transform.GetChild(0).audio.Play();
				Car_Script.SharedInstance.mainCamera.transform.GetChild(1).audio.mute = true;
			}
			LeanTweenManager.SharedInstance.LeanTweens("RankPopUp_Space");
			Instantiate(ThirdPersonController.explosionTemp,new Vector3(transform.position.x,transform.position.y+1,transform.position.z),transform.rotation);
			AdmobAdapter.Instance.ShowInterstitial();
			GameControl.SpaceBtnClick=GameControl.SpaceStates.SpaceGameoverState;
		}
	}
}
