using UnityEngine;


public class HeyZapAdapter : MonoBehaviour {
		
}
