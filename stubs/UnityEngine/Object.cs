// Stand-in for the Unity 4 engine's object model: Object, GameObject, Component, Behaviour and
// MonoBehaviour, with the engine's meaning. Messages, invokes and coroutines are run by Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string _name;
		// dying: Destroy was called (no more messages); destroyed: gone at the end of that frame.
		internal bool dying, destroyed;

		public virtual string name { get { return _name; } set { _name = value; } }

		public static void Destroy(Object obj)
		{
			Engine.Destroy(obj);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be cloned here. A component passed in throws the same
			// ArgumentException as null, unlike Unity, which clones the component's game object
			// and returns the copy of that component.
			GameObject prefab = original as GameObject;
			if (prefab == null)
				throw new ArgumentException("The Object you want to instantiate is null.");
			return Engine.Instantiate(prefab, position, rotation);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target is Component ? ((Component)target).gameObject : target as GameObject;
			if (go != null)
				go.transform.root.gameObject.keep = true;
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in Engine.objects)
				if (go.activeInHierarchy && !go.dying)
					foreach (Component c in go.components)
						if (type.IsInstanceOfType(c))
							return c;
			return null;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return FindObjectOfType(typeof(T)) as T;
		}

		// As in the engine, a destroyed object equals null and converts to false.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return o != null;
		}

		public override bool Equals(object other)
		{
			return other is Object ? this == (Object)other : other == null && destroyed;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			return name;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, asset, keep;
		readonly Transform _transform;

		public string tag = "Untagged";
		public Transform transform { get { return _transform; } }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name)
		{
			this.name = name;
			_transform = new Transform();
			_transform.go = this;
			components.Add(_transform);
			Engine.objects.Add(this);
		}

		public GameObject() : this("New Game Object") { }

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (active == value)
				return;
			active = value;
			if (value)
				Engine.Activate(this);
			else
				foreach (Transform t in transform.Subtree())
					foreach (MonoBehaviour mb in t.gameObject.components.OfType<MonoBehaviour>())
						mb.onEnabled = false;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T && !c.destroyed)
					return (T)c;
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			Attach(c);
			return c;
		}

		internal void Attach(Component c)
		{
			c.go = this;
			components.Add(c);
			Engine.Serialize(c);
			if (!asset && !Engine.loading && activeInHierarchy)
				Engine.Activate(this, false);
		}

		public void SendMessage(string methodName)
		{
			foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToList())
				Engine.Call(mb, methodName);
		}

		public static GameObject Find(string name)
		{
			// The whole name must match, unlike Unity, where a name containing '/' is followed as
			// a path through the hierarchy.
			return Engine.objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy && !go.dying);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// A tag that no object has gives an empty array here, unlike Unity, which throws when
			// the tag is not defined.
			return Engine.objects.Where(go => go.tag == tag && go.activeInHierarchy && !go.dying).ToArray();
		}

		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
	}

	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }

		public T GetComponent<T>() where T : Component
		{
			return go.GetComponent<T>();
		}

		public Animation animation { get { return go.animation; } }
		public AudioSource audio { get { return go.audio; } }
		public Rigidbody rigidbody { get { return go.rigidbody; } }

		// The copy that Instantiate puts in a clone: fields as they are.
		internal virtual Component Copy()
		{
			return (Component)MemberwiseClone();
		}
	}

	public class Behaviour : Component
	{
		bool _enabled = true;

		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (_enabled == value)
					return;
				_enabled = value;
				MonoBehaviour mb = this as MonoBehaviour;
				if (mb != null && !value)
					mb.onEnabled = false;
				else if (mb != null && mb.awoken && go.activeInHierarchy && !Engine.loading)
					Engine.Activate(go, false);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, onEnabled, started;

		internal override Component Copy()
		{
			MonoBehaviour copy = (MonoBehaviour)base.Copy();
			copy.awoken = copy.onEnabled = copy.started = false;
			return copy;
		}

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.Invocation { target = this, method = methodName, due = Time.time + time, rate = -1 });
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add(new Engine.Invocation { target = this, method = methodName, due = Time.time + time, rate = repeatRate });
		}

		public void CancelInvoke()
		{
			Engine.invokes.RemoveAll(i => i.target == (object)this);
		}

		public void CancelInvoke(string methodName)
		{
			Engine.invokes.RemoveAll(i => i.target == (object)this && i.method == methodName);
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this, routine = routine };
			Engine.Step(c);
			return c;
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float resumeAt;
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
