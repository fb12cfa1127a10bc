using UnityEngine;

/// <summary>
/// On the game's main camera, on while loading: draws the loading bar as wide as GameControl's
/// loadingWidth.
/// </summary>
public class SpriteGUI1 : MonoBehaviour
{
	Texture2D loadingBar;

	void Start()
	{
		loadingBar = Resources.Load("Textures/UI/loading_screen/loadingbar") as Texture2D;
	}

	void OnGUI()
	{
		GUI.matrix = Matrix4x4.TRS(new Vector3(0f, 0f, 0f), Quaternion.identity, new Vector3(Screen.width / 640f, Screen.height / 960f, 1f));
		GUI.DrawTexture(new Rect(115, 860, LoadingWidth(), 20), loadingBar);
	}

	protected virtual int LoadingWidth()
	{
		return GetComponent<GameControl>().loadingWidth;
	}
}
