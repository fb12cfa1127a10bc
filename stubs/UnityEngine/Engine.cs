// Not engine API: the plain frame loop that stands in for the Unity 4 player, for the project's player
// and its tests. It loads levels through the player's builder, runs frames of 1/60 s (input, coroutines
// and invokes due, triggers, Update, tweens and animations, LateUpdate, OnGUI, then the end-of-frame
// destroys and level load), takes the next frame's input, and keeps each frame's GUI record and the log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 1f / 60f;

		internal sealed class Invocation
		{
			internal MonoBehaviour target;
			internal string method;
			internal float due, rate;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Animation> animating = new List<Animation>();
		internal static readonly List<GUIRecord> gui = new List<GUIRecord>();
		static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static readonly List<KeyCode> nextKeys = new List<KeyCode>();
		static bool nextDown, nextUp;
		static Vector3 nextMouse;
		static Touch[] nextTouches = new Touch[0];
		static string nextTyped = "";
		internal static bool loading, quit;
		internal static int nextLevel = -1;
		internal static string typed = "";

		// Makes the scene of level n; the player sets it.
		public static Action<int> LevelBuilder;
		public static int Level { get; private set; } = -1;
		public static bool QuitRequested { get { return quit; } }
		public static IReadOnlyList<GUIRecord> Gui { get { return gui; } }
		public static readonly List<string> Log = new List<string>();
		public static event Action<string> Logged;

		internal static void Write(string line)
		{
			Log.Add(line);
			if (Logged != null)
				Logged(line);
		}

		// Every scene object but the DontDestroyOnLoad ones goes, then the builder makes the new scene,
		// whose scripts get Awake and OnEnable once it is whole.
		public static void LoadLevel(int index)
		{
			foreach (GameObject go in objects.Where(o => !o.transform.root.gameObject.keep).ToList())
				Gone(go);
			Level = index;
			loading = true;
			try
			{
				LevelBuilder(index);
			}
			finally
			{
				loading = false;
			}
			foreach (GameObject go in objects.ToList())
				if (go.activeInHierarchy && !go.dying)
					Activate(go, false);
		}

		// A prefab: an asset outside the scene that Resources.Load gives and Instantiate copies.
		public static void AddPrefab(string path, GameObject root)
		{
			foreach (Transform t in root.transform.Subtree())
			{
				t.gameObject.asset = true;
				objects.Remove(t.gameObject);
			}
			AddAsset(path, root);
		}

		public static void AddAsset(string path, Object asset)
		{
			Resources.loaded[path] = asset;
		}

		public static void Press(KeyCode key) { nextKeys.Add(key); }
		public static void Tilt(float x) { Input.tilt = new Vector3(x, 0f, 0f); }
		public static void Type(string text) { nextTyped = text; }

		// The next frame's mouse, in screen pixels from the bottom left.
		public static void Mouse(Vector2 position, bool down, bool up)
		{
			nextMouse = position;
			nextDown = down;
			nextUp = up;
		}

		public static void Touch(Vector2 position, TouchPhase phase)
		{
			nextTouches = new[] { new Touch { position = position, phase = phase } };
		}

		// The app leaves and comes back.
		public static void Pause()
		{
			foreach (bool paused in new[] { true, false })
				foreach (MonoBehaviour mb in Scripts(false))
					Call(mb, "OnApplicationPause", paused);
		}

		public static void Wait(float seconds)
		{
			for (int i = (int)(seconds / FrameTime + 0.5f); i > 0 && !quit; i--)
				Frame();
		}

		public static void Frame()
		{
			// Every frame advances game time by exactly 1/60 s times the time scale, so frame time
			// never varies here, unlike the Unity player.
			Time.delta = FrameTime * Time.scale;
			Time.now += Time.delta;
			Input.keys.Clear();
			Input.keys.UnionWith(nextKeys);
			nextKeys.Clear();
			Input.lastMouse = Input.mouse;
			Input.mouse = nextMouse;
			Input.down = nextDown;
			Input.up = nextUp;
			nextDown = nextUp = false;
			Input.touchList = nextTouches;
			nextTouches = new Touch[0];
			// As on the device, the first touch also works the mouse.
			if (Input.touchList.Length > 0)
			{
				Touch t = Input.touchList[0];
				Input.mouse = nextMouse = t.position;
				Input.down |= t.phase == TouchPhase.Began;
				Input.up |= t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled;
			}
			typed = nextTyped;
			nextTyped = "";

			StartPending();
			// Coroutines resume here, before Update, unlike Unity, where a coroutine that yields
			// null or WaitForSeconds resumes after all Update calls and before LateUpdate.
			foreach (Coroutine c in coroutines.Where(c => c.resumeAt <= Time.now).ToList())
				if (c.owner.dying || c.owner.destroyed)
					coroutines.Remove(c);
				else
					Step(c);
			foreach (Invocation i in invokes.Where(i => i.due <= Time.now).OrderBy(i => i.due).ToList())
			{
				if (!invokes.Contains(i))
					continue;
				if (i.rate > 0f && !i.target.dying)
					i.due += i.rate;
				else
					invokes.Remove(i);
				if (!i.target.dying && !i.target.destroyed)
					Call(i.target, i.method);
			}
			Triggers();
			StartPending();
			Send("Update");
			DG.Tweening.DOTween.Update();
			foreach (Animation a in animating.ToList())
				if (a.playing == null || a.dying || a.destroyed)
					animating.Remove(a);
				else if (a.enabled && a.gameObject.activeInHierarchy)
					a.Advance(Time.delta);
			Send("LateUpdate");
			gui.Clear();
			GUI.clickUsed = false;
			Send("OnGUI");

			foreach (GameObject go in objects.Where(o => o.dying).ToList())
				Gone(go);
			foreach (GameObject go in objects)
				foreach (Component c in go.components.Where(c => c.dying).ToList())
				{
					c.destroyed = true;
					go.components.Remove(c);
				}
			PlayerPrefs.Save();
			if (nextLevel >= 0)
			{
				int level = nextLevel;
				nextLevel = -1;
				LoadLevel(level);
			}
		}

		// All engine and stand-in state back to a new start (the saved PlayerPrefs stay).
		public static void Reset()
		{
			foreach (GameObject go in objects.ToList())
				Gone(go);
			invokes.Clear();
			coroutines.Clear();
			animating.Clear();
			touching.Clear();
			gui.Clear();
			Log.Clear();
			Resources.loaded.Clear();
			Time.now = Time.delta = 0f;
			Time.scale = 1f;
			Input.tilt = Input.mouse = Input.lastMouse = nextMouse = Vector3.zero;
			Input.keys.Clear();
			Input.down = Input.up = nextDown = nextUp = false;
			Input.touchList = nextTouches = new Touch[0];
			Input.multiTouchEnabled = true;
			nextKeys.Clear();
			typed = nextTyped = "";
			nextLevel = Level = -1;
			quit = false;
			Random.seed = 0;
			Social.Active = null;
			RenderSettings.skybox = null;
			GUI.Reset();
			DG.Tweening.DOTween.Clear();
			GooglePlayGames.PlayGamesPlatform.Clear();
			Unibill.Unibiller.Clear();
		}

		static void Gone(GameObject go)
		{
			foreach (Transform t in go.transform.Subtree())
			{
				t.gameObject.dying = t.gameObject.destroyed = true;
				foreach (Component c in t.gameObject.components)
					c.dying = c.destroyed = true;
				objects.Remove(t.gameObject);
			}
			if (go.transform.parent != null)
				go.transform.parent = null;
		}

		internal static void Destroy(Object obj)
		{
			if (obj is GameObject)
				foreach (Transform t in ((GameObject)obj).transform.Subtree())
				{
					t.gameObject.dying = true;
					foreach (Component c in t.gameObject.components)
						c.dying = true;
				}
			else if (obj != null)
				obj.dying = true;
		}

		internal static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject root = Copy(original, null);
			root.name = original.name + "(Clone)";
			root.transform.position = position;
			root.transform.rotation = rotation;
			if (root.activeInHierarchy && !loading)
				Activate(root);
			return root;
		}

		static GameObject Copy(GameObject original, Transform parent)
		{
			GameObject copy = new GameObject(original.name);
			copy.tag = original.tag;
			copy.active = original.active;
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			foreach (Component c in original.components.Where(c => !(c is Transform)))
			{
				Component cc = c.Copy();
				cc.go = copy;
				copy.components.Add(cc);
			}
			for (int i = 0; i < original.transform.childCount; i++)
				Copy(original.transform.GetChild(i).gameObject, copy.transform);
			return copy;
		}

		// Awake and OnEnable for the scripts of an object that is (or becomes) active.
		internal static void Activate(GameObject root, bool subtree = true)
		{
			foreach (Transform t in subtree ? root.transform.Subtree() : new[] { root.transform })
				foreach (MonoBehaviour mb in t.gameObject.components.OfType<MonoBehaviour>().ToList())
				{
					if (!t.gameObject.activeInHierarchy || mb.dying)
						break;
					if (!mb.awoken)
					{
						mb.awoken = true;
						Call(mb, "Awake");
					}
					if (mb.enabled && !mb.onEnabled && !mb.dying && t.gameObject.activeInHierarchy)
					{
						mb.onEnabled = true;
						Call(mb, "OnEnable");
					}
				}
		}

		// As the engine's serializer does: public or [SerializeField] GUIStyle, string, List and array
		// fields are never null.
		internal static void Serialize(Component c)
		{
			for (Type type = c.GetType(); type != typeof(MonoBehaviour) && type != null; type = type.BaseType)
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Only GUIStyle, string, array and List fields are filled here, whereas
					// Unity's serializer also fills a field of a serializable class type with a
					// new instance.
					if (f.IsInitOnly || (!f.IsPublic && !f.IsDefined(typeof(SerializeField))) || f.GetValue(c) != null)
						continue;
					Type t = f.FieldType;
					if (t == typeof(GUIStyle))
						f.SetValue(c, new GUIStyle());
					else if (t == typeof(string))
						f.SetValue(c, "");
					else if (t.IsArray)
						f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
					else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
						f.SetValue(c, Activator.CreateInstance(t));
				}
		}

		static IEnumerable<MonoBehaviour> Scripts(bool running)
		{
			foreach (GameObject go in objects.ToList())
				foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
					if (go.activeInHierarchy && !mb.dying && mb.awoken && (!running || (mb.enabled && mb.started)))
						yield return mb;
		}

		static void StartPending()
		{
			foreach (MonoBehaviour mb in Scripts(false))
				if (mb.enabled && mb.onEnabled && !mb.started)
				{
					mb.started = true;
					Call(mb, "Start");
				}
		}

		static void Send(string message)
		{
			foreach (MonoBehaviour mb in Scripts(true))
				if (mb.enabled && !mb.dying && mb.gameObject.activeInHierarchy)
				{
					if (message == "OnGUI")
						GUI.Reset();
					Call(mb, message);
				}
		}

		internal static IEnumerable<BoxCollider> Colliders()
		{
			foreach (GameObject go in objects.ToList())
				foreach (BoxCollider box in go.components.OfType<BoxCollider>())
					if (box.Live)
						yield return box;
		}

		// Two boxes that begin to overlap send OnTriggerEnter to each side's scripts; when they part,
		// OnTriggerExit.
		static void Triggers()
		{
			// Any two live BoxColliders that overlap get trigger messages here, with no trigger
			// flag or Rigidbody needed, and OnTriggerStay is never sent. In Unity, a pair needs a
			// Rigidbody and a trigger collider, and OnTriggerStay comes every physics step while
			// they stay in contact.
			List<BoxCollider> boxes = Colliders().ToList();
			HashSet<(BoxCollider, BoxCollider)> now = new HashSet<(BoxCollider, BoxCollider)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
					if (boxes[i].Overlaps(boxes[j]))
						now.Add((boxes[i], boxes[j]));
			foreach ((BoxCollider a, BoxCollider b) in now.Where(p => !touching.Contains(p)).ToList())
				Tell(a, b, "OnTriggerEnter");
			foreach ((BoxCollider a, BoxCollider b) in touching.Where(p => !now.Contains(p)).ToList())
				if (a.Live && b.Live)
					Tell(a, b, "OnTriggerExit");
			touching = now;
		}

		static void Tell(BoxCollider a, BoxCollider b, string message)
		{
			foreach (MonoBehaviour mb in a.gameObject.components.OfType<MonoBehaviour>().ToList())
				if (!mb.dying && b.Live)
					Call(mb, message, b);
			foreach (MonoBehaviour mb in b.gameObject.components.OfType<MonoBehaviour>().ToList())
				if (!mb.dying && a.Live)
					Call(mb, message, a);
		}

		internal static void Step(Coroutine c)
		{
			try
			{
				if (!c.routine.MoveNext())
				{
					coroutines.Remove(c);
					return;
				}
			}
			catch (Exception e)
			{
				coroutines.Remove(c);
				Write("Error: " + e);
				return;
			}
			// Only a WaitForSeconds delays the coroutine. Any other yielded value, a yielded
			// Coroutine included, resumes it on the next frame, unlike Unity, which waits for a
			// yielded coroutine to finish.
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.resumeAt = wait != null ? Time.now + wait.seconds : Time.now;
			if (!coroutines.Contains(c))
				coroutines.Add(c);
		}

		// A message, found by name whatever its access; what it throws is logged, as the engine does.
		internal static void Call(MonoBehaviour target, string method, params object[] args)
		{
			MethodInfo m;
			(Type, string) key = (target.GetType(), method);
			if (!methods.TryGetValue(key, out m))
			{
				for (Type t = target.GetType(); m == null && t != null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == method && x.GetParameters().Length <= 1);
				methods[key] = m;
			}
			if (m == null)
				return;
			try
			{
				m.Invoke(target, m.GetParameters().Length == 0 ? null : args.Length > 0 ? args : new object[] { null });
			}
			catch (TargetInvocationException e)
			{
				Write("Error: " + e.InnerException);
			}
		}
	}
}
