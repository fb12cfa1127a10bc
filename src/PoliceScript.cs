using UnityEngine;

/// <summary>
/// The police car of the crash scene. GameControl puts its x back on a new run.
/// </summary>
public class PoliceScript : MonoBehaviour
{
	public static float xpos;
}
