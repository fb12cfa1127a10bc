/*
 * Keeps the first instance alive across scene loads and starts an analytics session once; later
 * copies destroy their object.
 */
using UnityEngine;

public class DontDestroy : MonoBehaviour {
	public static DontDestroy request;
	// Use this for initialization
	void Awake () {
		if(request == null)
		{
			request = this;	
			DontDestroyOnLoad(request);
			FlurryAndroid.onStartSession("YOUR_FLURRY_API_KEY",true,true );
		}
		else
		{
			Destroy(gameObject);
		}	
	}
}
