using UnityEngine;

/// <summary>
/// On the menu buttons that move the camera. UIScript sets cameraOption before the button's
/// "CommonAnimation" plays; the event at the end of that clip calls PlayCameraAnimation.
/// </summary>
public class AnimationFuctionScript : MonoBehaviour
{
	public string cameraOption;

	void PlayCameraAnimation()
	{
		Camera.main.animation.Play(cameraOption);
	}
}
