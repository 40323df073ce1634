// Stand-in for the Unity engine (not the engine itself): time, input, output, saved prefs, resources and scenes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get { return Engine.FrameStep * timeScale; } }
	}

	public enum KeyCode { D }

	public static class Input
	{
		public static bool GetKey(KeyCode key) { return Engine.keys.Contains(key); }
		public static float GetAxis(string axisName) { return Engine.axes.TryGetValue(axisName, out float v) ? v : 0; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Application
	{
		public static void OpenURL(string url) { Console.WriteLine("[open url] " + url); }
		public static void Quit() { Console.WriteLine("[quit]"); Engine.quit = true; }
	}

	// Saved in a file in the program's base folder, so values persist between runs.
	public static class PlayerPrefs
	{
		static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, int>();
					if (File.Exists(file))
						foreach (string line in File.ReadAllLines(file))
						{
							int i = line.LastIndexOf('=');
							values[line.Substring(0, i)] = int.Parse(line.Substring(i + 1));
						}
				}
				return values;
			}
		}

		public static int GetInt(string key, int defaultValue = 0) { return Values.TryGetValue(key, out int v) ? v : defaultValue; }
		/// <summary>
		/// Every SetInt and DeleteAll rewrites the whole file at once, while Unity keeps changes in
		/// memory until PlayerPrefs.Save or quitting.
		/// </summary>
		public static void SetInt(string key, int value) { Values[key] = value; Save(); }
		public static void DeleteAll() { Values.Clear(); Save(); }
		static void Save() { File.WriteAllLines(file, Values.Select(p => p.Key + "=" + p.Value)); }
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

		public static Object Load(string path) { return prefabs.TryGetValue(path, out GameObject go) ? go : null; }

		public static Object Load(string path, Type systemTypeInstance)
		{
			GameObject go = (GameObject)Load(path);
			if (go == null || systemTypeInstance == typeof(GameObject)) return go;
			return go.components.FirstOrDefault(systemTypeInstance.IsInstanceOfType);
		}
	}

	public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
	public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute { public RequireComponent(Type requiredComponent) { } }
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// Loads at the end of the current frame.
		public static void LoadScene(int sceneBuildIndex) { Engine.pendingScene = sceneBuildIndex; }
	}
}

namespace UnityEngine.Rendering
{
	public enum ShadowCastingMode { Off, On }
}
