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

	void Update()
	{
		// Once the car is back on the road (a new run or a revive), the next crash brings the police again.
		if(GameControl.Button_Clicked == GameControl.Game_States.ActualIngame_State)
		{
			onlyOnce = false;
		}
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
