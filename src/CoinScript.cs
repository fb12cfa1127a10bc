/*
 * A coin loops its animation and is destroyed once it is behind the camera. Hitting a lane object
 * or the train removes it, or its whole parent group when tagged Acoins. On the car bumper it
 * plays the coin sound, adds to the counts and then glides toward the target point.
 */
using UnityEngine;

public class CoinScript : MonoBehaviour 
{
	GameObject cam, targetPoint, coinSplash;
	public static int coinsCount;
	MeshRenderer display;
	bool carbumperhit;
	// Use this for initialization
	void Start () 
	{
		cam = GameObject.Find("Main Camera");
		targetPoint = GameObject.Find("targetPoint");
		coinSplash = GameObject.Find("CoinSplash");
		carbumperhit = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
			if(!animation.isPlaying)
		{
			animation.Play();
		}
		if(transform.position.z < cam.transform.position.z)
		{
			Destroy(gameObject);
		}

		
		if(carbumperhit)
		{
			// One unit per frame, not scaled by frame time, so the glide speed follows the frame
			// rate.
			transform.position = Vector3.MoveTowards(transform.position,targetPoint.transform.position,1.0f);
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.name == "left" || other.gameObject.name == "right" ||
			other.gameObject.name == "middle" || other.gameObject.name == "train")
		{
			if(gameObject.tag == "Acoins")
				Destroy(gameObject.transform.parent.gameObject);
			else
				Destroy(gameObject);
		}
		
		if(other.gameObject.name == "carBumper")
		{
			GameControl.SharedInstance.camera2d.transform.GetChild(2).audio.clip = GameControl.SharedInstance.coinsAudio;
			GameControl.SharedInstance.camera2d.transform.GetChild(2).audio.Play();
			
			carbumperhit = true;
			coinsCount++;
						
			if(gameObject.name =="ACoin")
			{
				// ACoin counts as three, any other coin as one.
				GameControl.SharedInstance.tempCoinsCollected +=3;
			}
			else
			{
				GameControl.SharedInstance.tempCoinsCollected ++;
			}
		}
	}
}
