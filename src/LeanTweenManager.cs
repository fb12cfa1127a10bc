using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds the places of the popups' parts in GameControl's 640x960 GUI (btnRect) and slides a popup's
/// parts up from below the screen to their places within 0.5 s.
/// </summary>
public class LeanTweenManager : MonoBehaviour
{
	private static LeanTweenManager _instance = null;
	public static LeanTweenManager SharedInstance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof(LeanTweenManager)) as LeanTweenManager;
			}
			return _instance;
		}
	}

	public Rect[] btnRect = new Rect[29];

	// 0 to 11: the game-over panel, 13 and 14: the pause panel (with 1 and 2), 15 and 16: the mile
	// and tunnel popups, 17: the achievement popup, 18 to 28: the revive and space popups.
	Rect[] places = new Rect[]
	{
		new Rect(0, 68, 640, 824), new Rect(203, 600, 235, 63), new Rect(219, 780, 203, 63), new Rect(),
		new Rect(420, 250, 50, 50), new Rect(420, 300, 50, 50), new Rect(420, 350, 50, 50), new Rect(420, 400, 50, 50),
		new Rect(420, 450, 50, 50), new Rect(), new Rect(), new Rect(420, 500, 50, 50),
		new Rect(), new Rect(8, 150, 625, 400), new Rect(220, 690, 200, 63), new Rect(149, 300, 342, 57),
		new Rect(212, 300, 216, 57), new Rect(149, 380, 342, 57), new Rect(20, 280, 600, 400), new Rect(),
		new Rect(80, 300, 479, 93), new Rect(80, 410, 336, 41), new Rect(170, 465, 146, 46), new Rect(80, 470, 70, 35),
		new Rect(440, 410, 100, 100), new Rect(400, 560, 90, 90), new Rect(150, 560, 90, 90), new Rect(100, 570, 150, 70),
		new Rect(400, 570, 130, 70)
	};

	Dictionary<string, int[]> popups = new Dictionary<string, int[]>()
	{
		{ "MAINMENU", new int[] { 0, 1, 2, 4, 5, 6, 7, 8, 11 } },
		{ "PauseState", new int[] { 1, 2, 13, 14 } },
		{ "PopUps", new int[] { 15, 16 } },
		{ "AcheivementPopUp", new int[] { 17 } },
		{ "RankPopUp", new int[] { 18, 20, 21, 22, 23, 24, 25, 26 } },
		{ "RankPopUp_Space", new int[] { 18, 20, 21, 22, 23, 24, 27, 28 } }
	};

	float[] slideStart = new float[29];

	void Awake()
	{
		for(int i = 0; i < btnRect.Length; i++)
		{
			btnRect[i] = places[i];
			slideStart[i] = -1f;
		}
	}

	public void LeanTweens(string popupName)
	{
		foreach(int i in popups[popupName])
		{
			btnRect[i].y = 960f;
			slideStart[i] = Time.time;
		}
	}

	void Update()
	{
		for(int i = 0; i < btnRect.Length; i++)
		{
			if(slideStart[i] >= 0f)
			{
				float k = (Time.time - slideStart[i]) / 0.5f;
				btnRect[i].y = Mathf.Lerp(960f, places[i].y, k);
				if(k >= 1f)
				{
					slideStart[i] = -1f;
				}
			}
		}
	}
}
