// Stand-in for the Unity engine's static services (no registry serves the engine). What a device
// or the player settings would give (screen size, tilt, product name) is set by the host.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale { get; set; } = 1;
		public static float deltaTime { get; internal set; }
		public static float fixedDeltaTime { get { return 0.02f; } }
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		/// <summary>
		/// The maximum is excluded.
		/// </summary>
		public static int Range(int min, int max)
		{
			return max > min ? random.Next(min, max) : min;
		}

		public static float Range(float min, float max)
		{
			return min + (float)random.NextDouble() * (max - min);
		}

		public static float value { get { return (float)random.NextDouble(); } }

		public static void InitState(int seed)
		{
			random = new System.Random(seed);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	/// <summary>
	/// Holds the assets that the host adds by name, as the Resources folders of a build would.
	/// </summary>
	public static class Resources
	{
		internal static readonly List<(string path, Object asset)> assets = new List<(string, Object)>();

		public static T Load<T>(string path) where T : Object
		{
			return assets.Where(a => a.path == path).Select(a => a.asset).OfType<T>().LastOrDefault();
		}

		/// <summary>
		/// A GameObject added here is a prefab: it leaves the scene and gets no lifecycle calls; its
		/// copies do.
		/// </summary>
		public static void Add(string path, Object asset)
		{
			if (asset is GameObject go)
				go.asset = true;
			assets.Add((path, asset));
		}
	}

	/// <summary>
	/// Kept for the life of the process.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static string GetString(string key, string defaultValue = "") { return prefs.TryGetValue(key, out var v) && v is string s ? s : defaultValue; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static int GetInt(string key, int defaultValue = 0) { return prefs.TryGetValue(key, out var v) && v is int i ? i : defaultValue; }
		public static void DeleteAll() { prefs.Clear(); }
	}

	public static class Screen
	{
		public static int width { get; set; } = 1920;
		public static int height { get; set; } = 1080;
	}

	public class Gyroscope
	{
		public bool enabled { get; set; }
		public Vector3 gravity { get; set; }
	}

	public static class Input
	{
		public static Gyroscope gyro { get; } = new Gyroscope();
		public static Vector3 acceleration { get; set; }
	}

	public static class Physics
	{
		public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);
	}

	public static class Application
	{
		public static string productName { get; set; } = string.Empty;
		public static string version { get; set; } = string.Empty;

		/// <summary>
		/// Writes the URL that a device would open.
		/// </summary>
		public static void OpenURL(string url)
		{
			Console.WriteLine("Open URL: " + url);
		}
	}

	public class WWW
	{
		public static string EscapeURL(string s)
		{
			return WebUtility.UrlEncode(s);
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public readonly Type type;

		public RequireComponent(Type type)
		{
			this.type = type;
		}
	}
}
