// Stand-in for the Unity 4 engine's built-in components: Transform, renderers, colliders, Rigidbody,
// Camera with its rays, AudioSource and Animation. Nothing is drawn or heard.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// This Transform has no scale, so position and rotation compose through parents without it,
	/// unlike Unity, where a parent's localScale also scales a child's world position.
	/// </summary>
	public sealed class Transform : Component
	{
		Transform _parent;
		readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;

		public Vector3 position
		{
			get { return _parent == null ? localPosition : _parent.position + _parent.rotation * localPosition; }
			set { localPosition = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * (value - _parent.position); }
		}

		public Quaternion rotation
		{
			get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
			set { localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
		}

		public Vector3 localEulerAngles
		{
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value); }
		}

		// As in the engine, a new parent keeps the child's world place.
		public Transform parent
		{
			get { return _parent; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (_parent != null)
					_parent.children.Remove(this);
				_parent = value;
				if (value != null)
					value.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Transform root { get { return _parent == null ? this : _parent.root; } }
		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public void Translate(Vector3 translation)
		{
			position += rotation * translation;
		}

		public void Translate(float x, float y, float z)
		{
			Translate(new Vector3(x, y, z));
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}

		internal IEnumerable<Transform> Subtree()
		{
			yield return this;
			foreach (Transform child in children.ToList())
				foreach (Transform t in child.Subtree())
					yield return t;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class MeshRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer { }

	public class Collider : Component
	{
		public bool enabled = true;
	}

	// Its world box is the object's position plus center, of the given size (rotation and scale ignored).
	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		internal Vector3 Min { get { return transform.position + center - size * 0.5f; } }
		internal Vector3 Max { get { return transform.position + center + size * 0.5f; } }

		internal bool Live
		{
			get { return enabled && !dying && go.activeInHierarchy && !go.dying && !go.asset; }
		}

		internal bool Overlaps(BoxCollider other)
		{
			Vector3 a = Min, b = Max, c = other.Min, d = other.Max;
			return a.x <= d.x && c.x <= b.x && a.y <= d.y && c.y <= b.y && a.z <= d.z && c.z <= b.z;
		}
	}

	/// <summary>
	/// This Rigidbody only holds freezeRotation and nothing ever moves it, unlike Unity, where a
	/// body with gravity falls and is moved by the physics step.
	/// </summary>
	public class Rigidbody : Component
	{
		public bool freezeRotation;
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public static class Physics
	{
		// The nearest enabled BoxCollider on the ray.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			// A ray that starts inside a box hits it here at distance 0, unlike Unity, whose
			// raycasts do not detect a collider that holds the ray's origin. Only BoxColliders
			// count, where Unity hits any enabled collider.
			hitInfo = new RaycastHit { distance = float.MaxValue };
			foreach (BoxCollider box in Engine.Colliders())
			{
				float near = 0f, far = float.MaxValue;
				Vector3 min = box.Min, max = box.Max;
				bool hit = true;
				for (int axis = 0; axis < 3 && hit; axis++)
				{
					float o = ray.origin[axis], d = ray.direction[axis];
					if (Mathf.Abs(d) < 1e-7f)
					{
						hit = o >= min[axis] && o <= max[axis];
						continue;
					}
					float t1 = (min[axis] - o) / d, t2 = (max[axis] - o) / d;
					near = Mathf.Max(near, Mathf.Min(t1, t2));
					far = Mathf.Min(far, Mathf.Max(t1, t2));
					hit = near <= far;
				}
				if (hit && near < hitInfo.distance)
					hitInfo = new RaycastHit { collider = box, distance = near };
			}
			return hitInfo.collider != null;
		}
	}

	// A perspective camera with 60 degrees of vertical view over the whole screen.
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		public static Camera main
		{
			get
			{
				return Engine.objects.Where(go => go.tag == "MainCamera" && go.activeInHierarchy && !go.dying)
					.Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
			}
		}

		float Focal { get { return Screen.height * 0.5f / Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 local = new Vector3(position.x - Screen.width * 0.5f, position.y - Screen.height * 0.5f, Focal);
			return new Ray(transform.position, transform.rotation * local);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3(Screen.width * 0.5f + local.x / local.z * Focal, Screen.height * 0.5f + local.y / local.z * Focal, local.z);
		}
	}

	// A clip plays for its length; nothing is heard.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		float playedAt = -1f;

		public bool isPlaying { get { return clip != null && playedAt >= 0f && Time.time - playedAt < clip.length; } }

		public void Play()
		{
			playedAt = Time.time;
		}

		public void Stop()
		{
			playedAt = -1f;
		}
	}

	public sealed class AnimationEvent
	{
		public string functionName;
		public float time;
	}

	public sealed class AnimationState
	{
		internal AnimationClip clip;
		public float speed = 1f;

		public float normalizedSpeed
		{
			get { return speed / clip.length; }
			set { speed = value * clip.length; }
		}
	}

	// Plays one clip at a time for its length at its state's speed; each event of the clip is sent
	// to the scripts of the animated object when play passes its time.
	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		internal AnimationState playing;
		internal float playTime;

		public AnimationClip clip;

		public bool isPlaying { get { return playing != null; } }

		public AnimationState this[string name] { get { return State(name); } }

		public void AddClip(AnimationClip clip, string newName)
		{
			states[newName] = new AnimationState { clip = clip };
		}

		public bool Play()
		{
			if (clip == null)
				return false;
			if (!states.Values.Any(s => s.clip == clip))
				AddClip(clip, clip.name);
			return Start(states.Values.First(s => s.clip == clip));
		}

		public bool Play(string animation)
		{
			AnimationState state = State(animation);
			return state != null && Start(state);
		}

		AnimationState State(string name)
		{
			AnimationState state;
			if (!states.TryGetValue(name, out state))
			{
				// A name that no clip was added under is loaded from Resources as Animations/ plus
				// the name, so the indexer and Play(name) find a clip for it. In Unity the indexer
				// gives null for such a name and Play returns false.
				AnimationClip found = Resources.Load("Animations/" + name) as AnimationClip;
				if (found == null)
					return null;
				AddClip(found, name);
				state = states[name];
			}
			return state;
		}

		bool Start(AnimationState state)
		{
			playing = state;
			playTime = 0f;
			if (!Engine.animating.Contains(this))
				Engine.animating.Add(this);
			Advance(0f);
			return true;
		}

		internal void Advance(float delta)
		{
			AnimationState state = playing;
			float from = playTime, to = playTime + delta * state.speed;
			playTime = to;
			Sample(state.clip, to);
			foreach (AnimationEvent e in state.clip.events.ToList())
				if (delta == 0f ? e.time <= 0f : e.time > from && e.time <= to)
					go.SendMessage(e.functionName);
			if (playing == state && playTime >= state.clip.length)
				playing = null;
		}

		// The clip's curves set the transform as they stand at this time.
		void Sample(AnimationClip clip, float time)
		{
			if (clip.curves.Count == 0)
				return;
			Vector3 p = transform.localPosition;
			Quaternion r = transform.localRotation;
			foreach (KeyValuePair<string, AnimationCurve> curve in clip.curves)
			{
				float v = curve.Value.Evaluate(time);
				switch (curve.Key)
				{
					case "localPosition.x": p.x = v; break;
					case "localPosition.y": p.y = v; break;
					case "localPosition.z": p.z = v; break;
					case "localRotation.x": r.x = v; break;
					case "localRotation.y": r.y = v; break;
					case "localRotation.z": r.z = v; break;
					case "localRotation.w": r.w = v; break;
				}
			}
			transform.localPosition = p;
			transform.localRotation = Quaternion.Normalize(r);
		}

		internal override Component Copy()
		{
			Animation copy = (Animation)base.Copy();
			copy.states = states.ToDictionary(p => p.Key, p => new AnimationState { clip = p.Value.clip, speed = p.Value.speed });
			copy.playing = null;
			return copy;
		}
	}
}
