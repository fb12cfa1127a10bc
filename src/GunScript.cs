using UnityEngine;

/// <summary>
/// The gun on the car's roof, on while the gun power-up lasts. It fires a bullet at once and then
/// every 0.5 s; BulletScript flies each one along its local up axis.
/// </summary>
public class GunScript : MonoBehaviour
{
	public static bool bulletGenerate;
	GameObject bullet;
	float nextFireTime;

	void Start()
	{
		bullet = Resources.Load("Prefabs/Bullet") as GameObject;
		BulletScript.effectRendr = GameObject.Find("FireEffect").GetComponent<MeshRenderer>();
	}

	void Update()
	{
		if(!bulletGenerate || Time.time >= nextFireTime)
		{
			bulletGenerate = true;
			nextFireTime = Time.time + 0.5f;
			Instantiate(bullet, transform.position, Quaternion.Euler(90, 0, 0));
			BulletScript.effectRendr.enabled = true;
			if(!UIScript.internalSound)
			{
				GameControl.SharedInstance.camera2d.transform.GetChild(2).audio.clip = GameControl.SharedInstance.gunAudio;
				GameControl.SharedInstance.camera2d.transform.GetChild(2).audio.Play();
			}
		}
	}
}
