// Stand-in for the Unity engine: objects, components and the message methods Unity calls on them.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }

		/// <summary>A copy of a GameObject with its components and children; it appears at once.</summary>
		public static Object Instantiate(Object original)
		{
			// Only a GameObject can be copied here, and any other Object fails the cast; Unity
			// also clones a component with its GameObject and returns the clone's component.
			GameObject copy = ((GameObject)original).Copy(null);
			Player.Appear(copy);
			return copy;
		}
	}

	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Method)]
	public class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is ignored here; Unity adds the named component along with the script.
		/// </summary>
		public RequireComponent(Type type) { }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool _active = true;
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Player.AddRoot(this);
		}

		/// <summary>For Copy, which brings its own components.</summary>
		GameObject(string name, bool copy)
		{
			this.name = name;
		}

		public bool active
		{
			get { return _active; }
			set
			{
				_active = value;
				if (value) Player.Wake(this);
				foreach (Component c in components) Player.Refresh(c as Behaviour);
			}
		}

		public void SetActiveRecursively(bool state)
		{
			active = state;
			foreach (Transform child in transform.children.ToArray()) child.gameObject.SetActiveRecursively(state);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			Player.Wake(this);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components) if (c is T) return (T)c;
			return null;
		}

		public Camera camera { get { return GetComponent<Camera>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public T[] GetComponentsInChildren<T>() where T : Component { return transform.GetComponentsInChildren<T>(); }

		internal GameObject Copy(Transform parent)
		{
			GameObject copy = new GameObject(name + (parent == null ? "(Clone)" : ""), false);
			copy._active = _active;
			foreach (Component c in components)
			{
				Component cc = c.CopyFor(copy);
				if (cc is Transform) copy.transform = (Transform)cc;
				copy.components.Add(cc);
			}
			copy.transform.parentTransform = parent;
			if (parent != null) parent.children.Add(copy.transform);
			foreach (Transform child in transform.children) child.gameObject.Copy(copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public new string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		public Component GetComponent(string type)
		{
			foreach (Component c in gameObject.components) if (c.GetType().Name == type) return c;
			return null;
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			T[] all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : null;
		}

		/// <summary>Only objects that are active, this one and those below it, depth first.</summary>
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>();
			Collect(transform, found);
			return found.ToArray();
		}

		static void Collect<T>(Transform t, List<T> found) where T : Component
		{
			if (t.gameObject.active)
				foreach (Component c in t.gameObject.components) if (c is T) found.Add((T)c);
			foreach (Transform child in t.children) Collect(child, found);
		}

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }

		internal virtual Component CopyFor(GameObject owner)
		{
			// Shallow: reference fields, even ones pointing into the original hierarchy, still
			// point at the originals, whereas Unity's Instantiate redirects them to the matching
			// clones.
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			Behaviour b = c as Behaviour;
			if (b != null) b.awake = b.started = b.live = false;
			return c;
		}
	}

	public class Behaviour : Component
	{
		bool _enabled = true;
		internal bool awake, started, live;

		public bool enabled
		{
			get { return _enabled; }
			set { _enabled = value; Player.Refresh(this); }
		}

		/// <summary>Calls a message method by name: the most derived class that declares it, private or not.</summary>
		internal void Send(string message)
		{
			for (Type t = GetType(); t != null && t != typeof(Behaviour); t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m == null) continue;
				try { m.Invoke(this, null); }
				catch (TargetInvocationException e) { Player.Fault(e.InnerException); }
				return;
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null) parentTransform.children.Remove(this);
				else Player.RemoveRoot(gameObject);
				// The local values are kept, so the world pose moves with the new parent; Unity's
				// setter adjusts them so world position and rotation stay.
				parentTransform = value;
				if (value != null) value.children.Add(this);
				else Player.AddRoot(gameObject);
			}
		}

		public Vector3 position
		{
			// Parents' scale is left out here; Unity scales localPosition by it before rotating.
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }

		internal override Component CopyFor(GameObject owner)
		{
			Transform t = new Transform();
			t.gameObject = owner;
			t.localPosition = localPosition;
			t.localRotation = localRotation;
			t.localScale = localScale;
			return t;
		}
	}
}
