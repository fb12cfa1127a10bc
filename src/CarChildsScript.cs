using UnityEngine;

/// <summary>
/// An empty behaviour. Attaching it adds no logic.
/// </summary>
public class CarChildsScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
