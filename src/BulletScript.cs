/*
 * Flies a bullet forward each frame. On hitting an enemy car or a barricade it explodes and
 * removes the target, and enemy kills also spawn a ten-coin pickup and raise the shared kill
 * count. After any hit, including road or rocks, the bullet is moved back to the gun instead of
 * being destroyed. It is removed only at game over or when the shared destroy flag is set.
 */
using UnityEngine;

public class BulletScript : MonoBehaviour 
{
	private GameObject TopGun;
	private GameObject fireeffect;
	private GameObject tenCoins;
	private float TopGunPos;
	public static MeshRenderer effectRendr;
	public static bool destroyBullets;
	public static int carsBlasted;
	// Use this for initialization
	void Start ()
	{	
			TopGun = GameObject.Find("ZopGun");
			fireeffect = GameObject.Find ("FireEffect");
			// Static, so each bullet's Start overwrites it with the renderer found by the same
			// name.
			effectRendr = fireeffect.GetComponent<MeshRenderer>();

		tenCoins = Resources.Load("Prefabs/tenCoins") as GameObject;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Moves along the bullet's own local up axis at 80 units per second, so the spawn rotation
		// sets the direction.
		transform.Translate(new Vector3(0,1,0) * Time.deltaTime * 80);


		if (GameControl.Button_Clicked == GameControl.Game_States.GameOver_State || destroyBullets) 
		{
			Destroy (gameObject);
		}
	}

	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "enemyCars") 
		{
			carsBlasted++;
			Instantiate (tenCoins, other.transform.position, Quaternion.Euler (90, 180, 0));
			
			Instantiate(ThirdPersonController.explosionTemp,other.transform.position,transform.rotation);
			Destroy(other.gameObject);
			
			// Skipped when no object named ZopGun was found, and the bullet then keeps flying.
			if(TopGun !=null)
				transform.position = TopGun.transform.position;
			if (!UIScript.internalSound)
			{
				GameControl.SharedInstance.camera2d.transform.GetChild(2).audio.clip = GameControl.SharedInstance.bulletsAudio;
				GameControl.SharedInstance.camera2d.transform.GetChild(2).audio.Play();
			}
		}

		if (other.gameObject.name == "Road1" || other.gameObject.name == "Road2" || other.gameObject.name == "rocks") 
		{
			if(TopGun !=null)
				transform.position = TopGun.transform.position;
			if (!UIScript.internalSound)
			{
				GameControl.SharedInstance.camera2d.transform.GetChild(2).audio.clip = GameControl.SharedInstance.bulletsAudio;
				GameControl.SharedInstance.camera2d.transform.GetChild(2).audio.Play();
			}
		}

		if (other.gameObject.name == "TrainBarricade" || other.gameObject.name == "UnderConstructionBoard") 
		{
			Instantiate(ThirdPersonController.explosionTemp,other.transform.position,transform.rotation);
			Destroy(other.gameObject);
			if(TopGun !=null)
				transform.position = TopGun.transform.position;
			if (!UIScript.internalSound)
			{
				GameControl.SharedInstance.camera2d.transform.GetChild(2).audio.clip = GameControl.SharedInstance.bulletsAudio;
				GameControl.SharedInstance.camera2d.transform.GetChild(2).audio.Play();
			}
		}
	}
}
