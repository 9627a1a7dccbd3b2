using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Ayo.Tests
{
	/// <summary>
	/// Each test starts from an empty engine.
	/// </summary>
	public abstract class EngineTest
	{
		protected EngineTest()
		{
			Host.Reset();
		}

		/// <summary>
		/// Sets a field, private or inherited, as the editor sets a serialized field.
		/// </summary>
		public static void Set(object target, string field, object value)
		{
			for (var t = target.GetType(); t != null; t = t.BaseType) {
				var f = t.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
				if (f != null) {
					f.SetValue(target, value);
					return;
				}
			}
			throw new ArgumentException(field);
		}

		/// <summary>
		/// Adds a component with its fields set before its Awake, as a scene loads it.
		/// </summary>
		public static T Add<T>(GameObject go, params (string field, object value)[] fields) where T : Component
		{
			bool active = go.activeSelf;
			go.SetActive(false);
			var c = go.AddComponent<T>();
			foreach (var f in fields)
				Set(c, f.field, f.value);
			go.SetActive(active);
			return c;
		}

		/// <summary>
		/// What the action writes to standard output.
		/// </summary>
		public static string Output(Action action)
		{
			var was = Console.Out;
			var writer = new StringWriter();
			Console.SetOut(writer);
			try {
				action();
			} finally {
				Console.SetOut(was);
			}
			return writer.ToString();
		}
	}
}
