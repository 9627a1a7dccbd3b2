// Stand-in for the Unity engine's object model (no registry serves the engine): objects, the
// GameObject hierarchy and its components, with only the members that the project calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		internal bool destroyed;

		/// <summary>
		/// Copies a GameObject with its children and components; see Host.Clone.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)(Object)Host.Clone((GameObject)(Object)original);
		}

		/// <summary>
		/// Destroys a GameObject or a component at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			Host.Destroy(obj);
		}

		/// <summary>
		/// The components of type T on the active objects of the scene.
		/// </summary>
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return Host.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
		}

		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInParent<T>()
		{
			for (var t = transform; t != null; t = t.parent) {
				var c = t.gameObject.GetComponent<T>();
				if (c != null)
					return c;
			}
			return default(T);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			return gameObject.GetComponentsInChildren<T>(includeInactive);
		}
	}

	public class Behaviour : Component
	{
		[SerializeField]
		private bool m_Enabled = true;

		internal bool awoken, on, started;

		public bool enabled {
			get { return m_Enabled; }
			set { m_Enabled = value; Host.Sync(this); }
		}
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool asset;
		internal bool active = true;

		public Transform transform { get; private set; }

		/// <summary>
		/// Naming RectTransform among the types gives the object a RectTransform, as a UI object has.
		/// </summary>
		public GameObject(string name = "New Game Object", params Type[] types)
		{
			this.name = name;
			transform = types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Host.objects.Add(this);
			foreach (var type in types.Where(t => !typeof(Transform).IsAssignableFrom(t)))
				AddComponent(type);
		}

		public bool activeSelf { get { return active; } }

		/// <summary>
		/// False under an inactive parent, once destroyed, and for assets (prefabs) outside the scene.
		/// </summary>
		public bool activeInHierarchy {
			get {
				if (!active || destroyed)
					return false;
				return transform.parent == null ? !asset : transform.parent.gameObject.activeInHierarchy;
			}
		}

		public void SetActive(bool value)
		{
			active = value;
			Host.Sync(this);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		/// <summary>
		/// Adds the components that RequireComponent names first; Awake and OnEnable follow at once on
		/// an active object.
		/// </summary>
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (!components.Any(r.type.IsInstanceOfType))
					AddComponent(r.type);
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			Host.Sync(this);
			return c;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			var found = new List<T>();
			Collect(found, includeInactive);
			return found.ToArray();
		}

		void Collect<T>(List<T> found, bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy)
				return;
			found.AddRange(components.OfType<T>());
			foreach (var child in transform.children)
				child.gameObject.Collect(found, includeInactive);
		}

		/// <summary>
		/// Calls the named method on every component that has it, as Unity does by name.
		/// </summary>
		public void SendMessage(string methodName)
		{
			foreach (var c in components.ToArray())
				Host.Call(c, methodName);
		}

		public static GameObject Find(string name)
		{
			return Host.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}
	}

	/// <summary>
	/// Position only composes by translation: a child's position is its parent's plus its local one.
	/// </summary>
	public class Transform : Component
	{
		private Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
		public Quaternion localRotation { get; set; }

		public Vector3 position {
			get { return _parent == null ? localPosition : _parent.position + localPosition; }
			set { localPosition = _parent == null ? value : value - _parent.position; }
		}

		/// <summary>
		/// Setting the parent keeps the world position.
		/// </summary>
		public Transform parent {
			get { return _parent; }
			set { SetParent(value); }
		}

		public void SetParent(Transform parent)
		{
			SetParent(parent, true);
		}

		public void SetParent(Transform parent, bool worldPositionStays)
		{
			var world = position;
			if (_parent != null)
				_parent.children.Remove(this);
			_parent = parent;
			if (parent != null)
				parent.children.Add(this);
			if (worldPositionStays)
				position = world;
			Host.Sync(gameObject);
		}
	}

	public class RectTransform : Transform
	{
	}
}
