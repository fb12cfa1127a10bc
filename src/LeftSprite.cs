using UnityEngine;

/// <summary>
/// On the menu's main camera, on while loading: draws the loading bar as wide as UIScript's
/// loadingWidth.
/// </summary>
public class LeftSprite : SpriteGUI1
{
	protected override int LoadingWidth()
	{
		return GetComponent<UIScript>().loadingWidth;
	}
}
