// Stand-in for the Unity 4 engine's immediate-mode GUI. Nothing is drawn: each call is recorded in
// order with what it shows and its rect in screen pixels (after matrix and groups), for the player to
// print. A button is pressed in the frame the mouse button goes up inside it.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

	public enum EventType { Repaint }

	// The GUI event that OnGUI handles: the stand-in calls OnGUI once a frame, as its repaint.
	public class Event
	{
		public static readonly Event current = new Event();
		public EventType type = EventType.Repaint;
	}

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public GUIStyleState active = new GUIStyleState();
		public int fontSize;
		public FontStyle fontStyle;
		public TextAnchor alignment;
	}

	// One GUI call of a frame: the call, its rect in screen pixels and what it shows.
	public sealed class GUIRecord
	{
		public string call;
		public Rect rect;
		public string shows;

		public override string ToString()
		{
			return call + " " + rect + " " + shows;
		}
	}

	public static class GUI
	{
		internal static readonly List<Vector2> groups = new List<Vector2>();
		internal static bool clickUsed;

		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static int depth;
		public static Color color = Color.white;
		public static bool enabled = true;

		internal static void Reset()
		{
			matrix = Matrix4x4.identity;
			color = Color.white;
			enabled = true;
			groups.Clear();
		}

		static Rect Record(string call, Rect rect, string shows)
		{
			foreach (Vector2 g in groups)
			{
				rect.x += g.x;
				rect.y += g.y;
			}
			Vector3 a = matrix.MultiplyPoint3x4(new Vector3(rect.x, rect.y, 0f));
			Vector3 b = matrix.MultiplyPoint3x4(new Vector3(rect.x + rect.width, rect.y + rect.height, 0f));
			Rect screen = new Rect(a.x, a.y, b.x - a.x, b.y - a.y);
			Engine.gui.Add(new GUIRecord { call = call, rect = screen, shows = shows });
			return screen;
		}

		static string Shows(Object art)
		{
			return art == null ? "blank" : art.name;
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Rect screen = Record("Button", position, text != "" ? text : Shows(style.normal.background));
			if (!enabled || clickUsed || !Input.up || !screen.Contains(new Vector2(Input.mouse.x, Screen.height - Input.mouse.y)))
				return false;
			clickUsed = true;
			return true;
		}

		public static bool Button(Rect position, string text)
		{
			return Button(position, text, new GUIStyle());
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Record("Label", position, text);
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			Record("DrawTexture", position, Shows(image));
		}

		// Adds what the player typed this frame, cut to maxLength.
		public static string TextField(Rect position, string text, int maxLength)
		{
			text += Engine.typed;
			if (text.Length > maxLength)
				text = text.Substring(0, maxLength);
			Record("TextField", position, text);
			return text;
		}

		public static void BeginGroup(Rect position)
		{
			groups.Add(new Vector2(position.x, position.y));
		}

		public static void EndGroup()
		{
			groups.RemoveAt(groups.Count - 1);
		}
	}
}
