using UnityEngine;

/// <summary>
/// The second dust effect sprite. GameControl resets its frame counter and its place on a new run.
/// </summary>
public class dustEffectSprite2 : MonoBehaviour
{
	public static int counter;
	public static Rect DisplayCordSprite;
}
