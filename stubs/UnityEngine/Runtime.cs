// Stand-in for the Unity 4 engine's runtime services: PlayerPrefs (kept in PlayerPrefs.txt beside the
// program, so they last from one start to the next), Time, Input, Screen (640 by 960), Application,
// Handheld, RenderSettings, SystemInfo and Debug. What a device would do is written to the log.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		internal static readonly string file = Path.Combine(System.AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, JsonElement> values;
		internal static bool dirty;

		static Dictionary<string, JsonElement> Values
		{
			get
			{
				if (values == null)
					values = File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(file))
						: new Dictionary<string, JsonElement>();
				return values;
			}
		}

		static void Set(string key, object value)
		{
			JsonElement old, now = JsonSerializer.SerializeToElement(value);
			if (Values.TryGetValue(key, out old) && old.GetRawText() == now.GetRawText())
				return;
			Values[key] = now;
			dirty = true;
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			JsonElement v;
			return Values.TryGetValue(key, out v) && v.ValueKind == JsonValueKind.Number ? v.GetInt32() : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			JsonElement v;
			return Values.TryGetValue(key, out v) && v.ValueKind == JsonValueKind.String ? v.GetString() : defaultValue;
		}

		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }

		public static void DeleteAll()
		{
			Values.Clear();
			dirty = true;
			Save();
		}

		internal static void Save()
		{
			if (dirty)
				File.WriteAllText(file, JsonSerializer.Serialize(Values, new JsonSerializerOptions { WriteIndented = true }));
			dirty = false;
		}
	}

	public static class Time
	{
		internal static float now, delta, scale = 1f;

		public static float time { get { return now; } }
		public static float deltaTime { get { return delta; } }
		public static float timeScale { get { return scale; } set { scale = value; } }
	}

	public enum KeyCode { None, Escape, LeftArrow, Keypad4, Keypad6, Keypad8 }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	// Each frame's input is what the player or a test set for it through Engine.
	public static class Input
	{
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static bool down, up;
		internal static Vector3 mouse, lastMouse;
		internal static Touch[] touchList = new Touch[0];
		internal static Vector3 tilt;

		public static bool multiTouchEnabled = true;
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
		/// <summary>
		/// Only button 0 is ever reported, unlike Unity, where 1 and 2 are the right and middle
		/// mouse buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static Vector3 mousePosition { get { return mouse; } }
		public static Touch[] touches { get { return touchList; } }
		public static Vector3 acceleration { get { return tilt; } }

		public static float GetAxis(string axisName)
		{
			Vector3 move = (mouse - lastMouse) * 0.1f;
			return axisName == "Mouse X" ? move.x : axisName == "Mouse Y" ? move.y : 0f;
		}
	}

	public static class Screen
	{
		public static int width { get { return 640; } }
		public static int height { get { return 960; } }
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static bool isEditor { get { return false; } }
		public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }

		// The level is loaded at the end of the frame.
		public static void LoadLevel(int index)
		{
			Engine.nextLevel = index;
		}

		public static void Quit()
		{
			Debug.Log("Application.Quit");
			Engine.quit = true;
		}

		public static void OpenURL(string url)
		{
			Debug.Log("Application.OpenURL: " + url);
		}
	}

	public static class Handheld
	{
		public static void Vibrate()
		{
			Debug.Log("Handheld.Vibrate");
		}
	}

	public static class RenderSettings
	{
		public static Material skybox;
	}

	public static class SystemInfo
	{
		/// <summary>
		/// Returns the computer's name, unlike Unity, which returns an identifier for the device.
		/// </summary>
		public static string deviceUniqueIdentifier { get { return System.Environment.MachineName; } }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Engine.Write("" + message);
		}

		public static void LogError(object message)
		{
			Engine.Write("Error: " + message);
		}
	}
}
