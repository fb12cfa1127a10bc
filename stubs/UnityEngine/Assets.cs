// Stand-in for the Unity 4 engine's assets and Resources.Load. There is no art here: a texture,
// sound or animation that the game loads is a blank placeholder named by its path. Text files of the
// program's Resources/ folder, and the prefabs and clips the player registers, are real.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object { }

	public class Texture2D : Texture { }

	public class Material : Object { }

	public class AudioClip : Object
	{
		public float length = 1f;
	}

	public class AnimationClip : Object
	{
		internal readonly List<AnimationEvent> events = new List<AnimationEvent>();
		internal readonly Dictionary<string, AnimationCurve> curves = new Dictionary<string, AnimationCurve>();
		public float length = 1f;

		public void AddEvent(AnimationEvent evt)
		{
			events.Add(evt);
		}

		// A curve of the animated object's own transform: localPosition.x, .y or .z, or
		// localRotation.x, .y, .z or .w.
		public void SetCurve(string relativePath, System.Type type, string propertyName, AnimationCurve curve)
		{
			curves[propertyName] = curve;
		}
	}

	// A straight line between two keys, held at either end.
	public class AnimationCurve
	{
		float timeStart, valueStart, timeEnd, valueEnd;

		public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
		{
			return new AnimationCurve { timeStart = timeStart, valueStart = valueStart, timeEnd = timeEnd, valueEnd = valueEnd };
		}

		public float Evaluate(float time)
		{
			float t = Mathf.Clamp01((time - timeStart) / (timeEnd - timeStart));
			return valueStart + (valueEnd - valueStart) * t;
		}
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			Object asset;
			if (loaded.TryGetValue(path, out asset))
				return asset;
			string folder = Path.Combine(System.AppContext.BaseDirectory, "Resources");
			string file = Directory.Exists(folder) ? Directory.GetFiles(folder, "*", SearchOption.AllDirectories)
				.FirstOrDefault(f => Path.ChangeExtension(Path.GetRelativePath(folder, f), null).Replace('\\', '/') == path) : null;
			if (file != null)
				asset = new TextAsset { text = File.ReadAllText(file) };
			else if (path.StartsWith("Textures/") || path.StartsWith("FBX/"))
				asset = new Texture2D();
			else if (path.StartsWith("Sounds/"))
				asset = new AudioClip();
			else if (path.StartsWith("Animations/"))
				asset = new AnimationClip();
			else
				return null;
			asset.name = path;
			loaded[path] = asset;
			return asset;
		}
	}
}
