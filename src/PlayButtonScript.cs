using UnityEngine;

/// <summary>
/// On the menu's Play button. Once Play was pressed and its "PlayButtonAnimation" has played,
/// animationStatus is set and UIScript shows the loader.
/// </summary>
public class PlayButtonScript : MonoBehaviour
{
	public static bool animationStatus;

	void Update()
	{
		if(UIScript.bttnClicked == UIScript.uiGameStates.PlayState && !animation.isPlaying)
		{
			animationStatus = true;
		}
	}
}
