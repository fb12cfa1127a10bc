using UnityEngine;

/// <summary>
/// A dust effect sprite. GameControl resets its frame counter and its place on a new run.
/// </summary>
public class dustEffectSprite : MonoBehaviour
{
	public static int counter;
	public static Rect DisplayCordSprite;
}
