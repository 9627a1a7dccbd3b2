using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using robotlegs.bender.bundles;
using robotlegs.bender.extensions.eventDispatcher.api;
using robotlegs.bender.framework.api;
using robotlegs.bender.framework.impl;
using robotlegs.bender.platforms.unity.extensions.contextview.impl;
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
			Environment.SetEnvironmentVariable("AYO_GOOGLE_PLAYER", null);
			Environment.SetEnvironmentVariable("AYO_FACEBOOK_USER", null);
		}

		public static void Set(object target, string field, object value)
		{
			Scene.Set(target, field, value);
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

		protected IContext context;
		protected IEventDispatcher dispatcher;
		protected GameObject root;

		/// <summary>
		/// A context on the Unity MVCS bundle, rooted on a new GameObject, with the given extensions
		/// installed and configs configured; its watcher initializes it in the first frame.
		/// </summary>
		protected void Start(params Type[] types)
		{
			root = new GameObject("root");
			context = new Context().Install(typeof(UnityMVCSBundle));
			foreach (var type in types)
				if (typeof(IExtension).IsAssignableFrom(type))
					context.Install(type);
				else
					context.Configure(type);
			context.Configure(new TransformContextView(root.transform));
			dispatcher = context.injector.GetInstance<IEventDispatcher>();
			Host.Frame(0.02f);
		}

		/// <summary>
		/// The example's scene, started with the menu open; the context is Main's. The action, if any,
		/// is given the root before the first frame.
		/// </summary>
		protected void StartGame(Action<GameObject> before = null)
		{
			root = Scene.Build();
			before?.Invoke(root);
			Host.Advance(0.1f);
			context = (IContext)typeof(fenlaro.ayo.Main).GetField("context", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(root.GetComponent<fenlaro.ayo.Main>());
			dispatcher = Get<IEventDispatcher>();
		}

		/// <summary>
		/// A typed click, as the example takes it.
		/// </summary>
		protected static void Click(string name)
		{
			Program.Command("click " + name);
		}

		protected T Get<T>()
		{
			return context.injector.GetInstance<T>();
		}

		/// <summary>
		/// The events of the given types that reach the context from now on.
		/// </summary>
		protected List<IEvent> Record(params Enum[] types)
		{
			var seen = new List<IEvent>();
			foreach (var type in types)
				dispatcher.AddEventListener(type, seen.Add);
			return seen;
		}

		/// <summary>
		/// A new GameObject under the context's root.
		/// </summary>
		protected GameObject Child(string name, params Type[] types)
		{
			var go = new GameObject(name, types);
			go.transform.SetParent(root.transform);
			return go;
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
