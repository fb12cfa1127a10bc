using UnityEngine;

/// <summary>
/// The police scene after a crash. Once its animation has played, the game-over panel comes, unless
/// the revive popup is up.
/// </summary>
public class PoliceAnimationPlay : MonoBehaviour
{
	public static bool animationPlay;
	public static bool onlyOnce;
	bool playing;

	void Start()
	{
		// A new game scene plays the scene again.
		animationPlay = false;
		onlyOnce = false;
	}

	void Update()
	{
		if(animationPlay && !onlyOnce)
		{
			onlyOnce = true;
			animationPlay = false;
			playing = true;
			animation.Play();
		}
		if(playing && !animation.isPlaying)
		{
			playing = false;
			GameControl.SharedInstance.showGameOverPopUp = true;
			if(!GameControl.SharedInstance.resurrectionPopUp)
			{
				LeanTweenManager.SharedInstance.LeanTweens("MAINMENU");
			}
		}
	}
}
