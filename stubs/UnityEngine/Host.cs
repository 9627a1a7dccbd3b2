// Stand-in for the Unity engine's player loop (no registry serves the engine): the host (the
// example program or a test) drives the frames; Host calls the lifecycle methods by name, carries
// out destroys at the end of the frame and copies objects for Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public const float FrameTime = 0.02f;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Object> pending = new List<Object>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static float fixedTime;

		/// <summary>
		/// Runs frames of FrameTime until the given real time has passed; game time moves by it times
		/// Time.timeScale.
		/// </summary>
		public static void Advance(float seconds)
		{
			for (float t = 0; t < seconds - 0.0001f; t += FrameTime)
				Frame(FrameTime);
		}

		/// <summary>
		/// One frame: Start for the new behaviours, FixedUpdate for each fixed step of game time, Update,
		/// then the destroys asked for.
		/// </summary>
		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			foreach (var b in Behaviours())
				if (b.on && !b.started) {
					b.started = true;
					Call(b, "Start");
				}
			for (fixedTime += Time.deltaTime; fixedTime >= Time.fixedDeltaTime - 0.0001f; fixedTime -= Time.fixedDeltaTime)
				foreach (var b in Behaviours())
					if (b.on && b.started)
						Call(b, "FixedUpdate");
			foreach (var b in Behaviours())
				if (b.on && b.started)
					Call(b, "Update");
			Flush();
		}

		/// <summary>
		/// Destroys every object of the scene and forgets the assets, the prefs and the time, so that a
		/// test starts from an empty engine.
		/// </summary>
		public static void Reset()
		{
			foreach (var go in objects.Where(g => g.transform.parent == null && !g.asset).ToList())
				Destroy(go);
			Flush();
			objects.Clear();
			Resources.assets.Clear();
			PlayerPrefs.DeleteAll();
			Time.timeScale = 1;
			fixedTime = 0;
		}

		static List<Behaviour> Behaviours()
		{
			return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Behaviour>()).ToList();
		}

		/// <summary>
		/// Calls a method with no parameters by name, public or private, declared on the object's class
		/// or on a base class. An exception is written out, and the frame goes on, as Unity does.
		/// </summary>
		internal static void Call(object target, string name)
		{
			var type = target.GetType();
			if (!methods.TryGetValue((type, name), out var method)) {
				for (var t = type; t != null && method == null; t = t.BaseType)
					method = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				methods[(type, name)] = method;
			}
			try {
				method?.Invoke(target, null);
			} catch (TargetInvocationException e) {
				Console.WriteLine(e.InnerException);
			}
		}

		/// <summary>
		/// Awake when a behaviour first becomes active, then OnEnable or OnDisable as its state changes.
		/// </summary>
		internal static void Sync(Behaviour b)
		{
			bool active = b.gameObject.activeInHierarchy && !b.destroyed;
			if (active && !b.awoken) {
				b.awoken = true;
				Call(b, "Awake");
			}
			bool on = active && b.enabled && b.awoken;
			if (on != b.on) {
				b.on = on;
				Call(b, on ? "OnEnable" : "OnDisable");
			}
		}

		internal static void Sync(GameObject go)
		{
			foreach (var b in go.components.OfType<Behaviour>().ToList())
				Sync(b);
			foreach (var child in go.transform.children.ToList())
				Sync(child.gameObject);
		}

		internal static void Destroy(Object obj)
		{
			if (obj != null && !obj.destroyed && !pending.Contains(obj))
				pending.Add(obj);
		}

		static void Flush()
		{
			while (pending.Count > 0) {
				var obj = pending[0];
				pending.RemoveAt(0);
				if (obj.destroyed)
					continue;
				if (obj is GameObject go) {
					var all = go.GetComponentsInChildren<Transform>(true).Select(t => t.gameObject).ToList();
					all.ForEach(g => g.destroyed = true);
					foreach (var g in all)
						foreach (var c in g.components.ToList())
							DestroyComponent(c);
					go.transform.SetParent(null);
					objects.RemoveAll(all.Contains);
				} else {
					DestroyComponent((Component)obj);
					((Component)obj).gameObject.components.Remove((Component)obj);
				}
			}
		}

		static void DestroyComponent(Component c)
		{
			c.destroyed = true;
			if (c is Behaviour b) {
				Sync(b);
				if (b.awoken)
					Call(b, "OnDestroy");
			}
		}

		/// <summary>
		/// Copies the object, its children and their components, then copies each component's
		/// serialized fields (public or SerializeField, of types Unity saves), pointing references to
		/// objects inside the original at their copies. Awake and OnEnable follow on the copy.
		/// </summary>
		internal static GameObject Clone(GameObject original)
		{
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var copy = CloneTree(original, null, map);
			copy.name = original.name + "(Clone)";
			foreach (var pair in map.ToList())
				if (pair.Key is Component c && !(c is Transform))
					CopyFields(c, pair.Value, map);
			Sync(copy);
			return copy;
		}

		static GameObject CloneTree(GameObject original, Transform parent, Dictionary<object, object> map)
		{
			var copy = new GameObject(original.name, original.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
			copy.active = original.active;
			copy.transform.SetParent(parent, false);
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localScale = original.transform.localScale;
			copy.transform.localRotation = original.transform.localRotation;
			map[original] = copy;
			map[original.transform] = copy.transform;
			foreach (var c in original.components.Where(c => !(c is Transform))) {
				var n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.gameObject = copy;
				copy.components.Add(n);
				map[c] = n;
			}
			foreach (var child in original.transform.children)
				CloneTree(child.gameObject, copy.transform, map);
			return copy;
		}

		static void CopyFields(object from, object to, Dictionary<object, object> map)
		{
			for (var t = from.GetType(); t != null; t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsNotSerialized && !f.IsInitOnly && Saved(f.FieldType))
						f.SetValue(to, CloneValue(f.GetValue(from), map));
		}

		static bool Saved(Type t)
		{
			if (t.IsArray)
				return Saved(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
				return Saved(t.GetGenericArguments()[0]);
			return t != typeof(object) && (typeof(Object).IsAssignableFrom(t) || typeof(Delegate).IsAssignableFrom(t) || t.IsSerializable);
		}

		static object CloneValue(object value, Dictionary<object, object> map)
		{
			switch (value) {
			case null:
			case string _:
				return value;
			case Object o:
				return map.TryGetValue(o, out var copy) ? copy : o;
			case Delegate d:
				return d.Target is Object target && map.TryGetValue(target, out var t) ? Delegate.CreateDelegate(d.GetType(), t, d.Method) : d;
			case Array a:
				var array = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++)
					array.SetValue(CloneValue(a.GetValue(i), map), i);
				return array;
			case IList l:
				var list = (IList)Activator.CreateInstance(l.GetType());
				foreach (var item in l)
					list.Add(CloneValue(item, map));
				return list;
			}
			if (!value.GetType().IsClass)
				return value;
			var instance = Activator.CreateInstance(value.GetType(), true);
			CopyFields(value, instance, map);
			return instance;
		}
	}
}
