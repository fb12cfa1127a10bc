// The start of the game: it does the engine's part and no more. It loads level 0 (the menu) and runs
// frames, driven by commands on standard input, one a line; log lines print as they come.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		Engine.Logged += Console.WriteLine;
		Start(args.Contains("--fresh"));
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
		{
			try
			{
				if (!Run(line))
					break;
			}
			catch (ArgumentException e)
			{
				Console.WriteLine("? " + e.Message);
			}
		}
		return 0;
	}

	// --fresh clears the saved PlayerPrefs first, as a new install would.
	public static void Start(bool fresh)
	{
		if (fresh)
			PlayerPrefs.DeleteAll();
		Scenes.Install();
		Engine.LoadLevel(0);
	}

	// One command; false on quit.
	public static bool Run(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		string rest = words.Length > 1 ? words[1] : "";
		switch (words.Length > 0 ? words[0] : "")
		{
			case "":
				break;
			case "wait":
				Engine.Wait(Number(rest));
				break;
			case "click":
				string[] xy = rest.Split(' ');
				Click(Number(xy[0]), Number(xy.Length > 1 ? xy[1] : ""));
				break;
			case "tap":
				Tap(rest);
				break;
			case "swipe":
				Swipe(rest);
				break;
			case "key":
				KeyCode key;
				if (!Enum.TryParse(rest, out key))
					throw new ArgumentException("no key " + rest);
				Engine.Press(key);
				Engine.Frame();
				break;
			case "tilt":
				Engine.Tilt(Number(rest));
				break;
			case "type":
				Engine.Type(rest);
				Engine.Frame();
				break;
			case "pause":
				Engine.Pause();
				Engine.Frame();
				break;
			case "show":
				Console.Write(Show());
				break;
			case "quit":
				return false;
			default:
				throw new ArgumentException("commands: wait S, click X Y, tap NAME, swipe left|right|up|down, key NAME, tilt X, type TEXT, pause, show, quit");
		}
		return true;
	}

	static float Number(string text)
	{
		float value;
		if (!float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
			throw new ArgumentException("not a number: " + text);
		return value;
	}

	// The mouse down and up at the GUI point (x, y) of the 640 by 960 screen, top-left origin.
	public static void Click(float x, float y)
	{
		Vector2 point = new Vector2(x, Screen.height - y);
		Engine.Mouse(point, true, false);
		Engine.Frame();
		Engine.Mouse(point, false, true);
		Engine.Frame();
	}

	// A click where the camera sees the object.
	public static void Tap(string name)
	{
		GameObject go = GameObject.Find(name);
		BoxCollider box = go == null ? null : go.GetComponent<BoxCollider>();
		if (box == null)
			throw new ArgumentException("nothing to tap named " + name);
		Vector3 seen = Camera.main.WorldToScreenPoint(go.transform.position + box.center);
		if (seen.z <= 0f || seen.x < 0f || seen.x >= Screen.width || seen.y < 0f || seen.y >= Screen.height)
			throw new ArgumentException(name + " is out of view");
		Click(seen.x, Screen.height - seen.y);
	}

	// A touch from the screen's centre, 100 px that way, over two frames.
	public static void Swipe(string direction)
	{
		Vector2 centre = new Vector2(Screen.width / 2, Screen.height / 2);
		Vector2 end = direction == "left" ? new Vector2(centre.x - 100, centre.y) : direction == "right" ? new Vector2(centre.x + 100, centre.y)
			: direction == "up" ? new Vector2(centre.x, centre.y + 100) : direction == "down" ? new Vector2(centre.x, centre.y - 100)
			: throw new ArgumentException("swipe left, right, up or down");
		Engine.Touch(centre, TouchPhase.Began);
		Engine.Frame();
		Engine.Touch(end, TouchPhase.Ended);
		Engine.Frame();
	}

	// The level, its state, the car and the coins, and the last frame's GUI record.
	public static string Show()
	{
		StringBuilder text = new StringBuilder();
		text.AppendLine("level " + Engine.Level);
		GameControl game = GameControl.SharedInstance;
		if (game == null)
			text.AppendLine("menu: " + UIScript.bttnClicked);
		else if (game.car != null)
		{
			Vector3 car = game.car.transform.position;
			text.AppendLine("game: " + GameControl.Button_Clicked + ", space: " + GameControl.SpaceBtnClick);
			text.AppendLine(string.Format(CultureInfo.InvariantCulture, "car at ({0:0.##}, {1:0.##}, {2:0.##}), speed {3}, miles {4}, coins held {5}, saved {6}",
				car.x, car.y, car.z, ThirdPersonController.walkSpeed, GameControl.Miles, game.tempCoinsCollected, PlayerPrefs.GetInt("totalcoins")));
		}
		text.AppendLine("screen:");
		foreach (GUIRecord record in Engine.Gui)
			text.AppendLine("  " + record);
		return text.ToString();
	}
}
