// Stand-ins for the Unity engine's Time (simulated: 1/60 s of game time a frame), Application (the settings
// GAME_DATA_DIR and GAME_PLATFORM), PlayerPrefs (one file in the data folder), Debug (the console and
// GAME_DEBUG), Resources (what the scene registered, else a blank placeholder) and Random (GAME_SEED).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	/// <summary>
	/// Time moves by a fixed 1/60 second per frame, scaled by timeScale, and realtimeSinceStartup
	/// also moves by 1/60 rather than reading the clock as Unity does. The other classes read
	/// environment variables, keep PlayerPrefs in one JSON file and print Debug output to the
	/// console.
	/// </summary>
	public static class Time
	{
		public const float FRAME = 1f / 60f;
		private static double s_time;
		private static double s_real_time;
		private static double s_level_load_time;

		public static float time { get { return (float)s_time; } }
		public static float deltaTime { get; private set; }
		/// <summary>
		/// Defaults to 1/60 second, where Unity defaults to 0.02.
		/// </summary>
		public static float fixedDeltaTime { get; set; } = FRAME;
		public static float timeScale { get; set; } = 1f;
		public static float realtimeSinceStartup { get { return (float)s_real_time; } }
		/// <summary>
		/// s_level_load_time is only set by reset, so this equals time since the last reset, where
		/// Unity restarts it at each level load.
		/// </summary>
		public static float timeSinceLevelLoad { get { return (float)(s_time - s_level_load_time); } }
		public static int frameCount { get; private set; }

		internal static void advance()
		{
			deltaTime = FRAME * timeScale;
			s_time += deltaTime;
			s_real_time += FRAME;
			frameCount++;
		}

		internal static void reset()
		{
			s_time = s_real_time = s_level_load_time = 0;
			deltaTime = 0f;
			timeScale = 1f;
			frameCount = 0;
		}
	} // Time

	public enum RuntimePlatform
	{
		OSXEditor, OSXPlayer, WindowsPlayer, OSXWebPlayer, OSXDashboardPlayer, WindowsWebPlayer, WindowsEditor,
		IPhonePlayer, XBOX360, PS3, Android, LinuxPlayer, WebGLPlayer
	} // RuntimePlatform

	public static class Application
	{
		public static RuntimePlatform platform
		{
			get
			{
				RuntimePlatform value;
				return Enum.TryParse(Environment.GetEnvironmentVariable("GAME_PLATFORM"), out value) ? value : RuntimePlatform.IPhonePlayer;
			}
		}
		public static bool isEditor { get { return false; } }
		public static bool isPlaying { get { return true; } }
		public static bool isMobilePlatform { get { return platform == RuntimePlatform.IPhonePlayer || platform == RuntimePlatform.Android; } }
		public static int targetFrameRate { get; set; }

		public static string persistentDataPath
		{
			get
			{
				string path = Path.GetFullPath(Environment.GetEnvironmentVariable("GAME_DATA_DIR") ?? "data");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		/// <summary>
		/// Only prints the URL; nothing is opened.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("open url: " + url); }
		/// <summary>
		/// Only sets the flag, unlike Unity, where quitting also sends OnApplicationQuit; here
		/// Runtime.quit does that.
		/// </summary>
		public static void Quit() { Runtime.quit_requested = true; }
	} // Application

	public static class PlayerPrefs
	{
		private static Dictionary<string, JsonElement> s_values;

		private static string file { get { return Path.Combine(Application.persistentDataPath, "playerprefs.json"); } }

		private static Dictionary<string, JsonElement> values
		{
			get
			{
				if (s_values == null)
				{
					s_values = File.Exists(file)
						? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(file))
						: new Dictionary<string, JsonElement>();
				}
				return s_values;
			}
		}

		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteKey(string key) { values.Remove(key); }

		public static int GetInt(string key, int default_value = 0)
		{
			JsonElement e;
			return values.TryGetValue(key, out e) && e.ValueKind == JsonValueKind.Number && e.TryGetInt32(out int v) ? v : default_value;
		}
		public static float GetFloat(string key, float default_value = 0f)
		{
			JsonElement e;
			return values.TryGetValue(key, out e) && e.ValueKind == JsonValueKind.Number ? e.GetSingle() : default_value;
		}
		public static string GetString(string key, string default_value = "")
		{
			JsonElement e;
			return values.TryGetValue(key, out e) && e.ValueKind == JsonValueKind.String ? e.GetString() : default_value;
		}

		public static void SetInt(string key, int value) { values[key] = JsonSerializer.SerializeToElement(value); }
		public static void SetFloat(string key, float value) { values[key] = JsonSerializer.SerializeToElement(value); }
		public static void SetString(string key, string value) { values[key] = JsonSerializer.SerializeToElement(value ?? ""); }

		internal static void reset() { s_values = null; }

		public static void Save()
		{
			File.WriteAllText(file, JsonSerializer.Serialize(values, new JsonSerializerOptions { WriteIndented = true }));
		}
	} // PlayerPrefs

	public static class Debug
	{
		public static bool isDebugBuild { get { return Environment.GetEnvironmentVariable("GAME_DEBUG") == "1"; } }

		public static void Log(object message) { Console.WriteLine(message); }
		public static void Log(object message, Object context) { Log(message); }
		public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
		public static void LogWarning(object message) { Console.WriteLine("warning: " + message); }
		public static void LogWarning(object message, Object context) { LogWarning(message); }
		public static void LogWarningFormat(string format, params object[] args) { LogWarning(string.Format(format, args)); }
		public static void LogWarningFormat(Object context, string format, params object[] args) { LogWarning(string.Format(format, args)); }
		public static void LogError(object message) { Console.WriteLine("error: " + message); }
		public static void LogError(object message, Object context) { LogError(message); }
		public static void LogErrorFormat(string format, params object[] args) { LogError(string.Format(format, args)); }
		public static void LogException(Exception exception) { Console.WriteLine("exception: " + exception); }
		public static void Assert(bool condition) { if (!condition) { LogError("Assertion failed"); } }
		public static void Assert(bool condition, object message) { if (!condition) { LogError("Assertion failed: " + message); } }
		public static void Assert(bool condition, object message, Object context) { Assert(condition, message); }
		public static void Break() { }
	} // Debug

	public static class Resources
	{
		private static readonly Dictionary<string, Object> s_registered = new Dictionary<string, Object>();

		public static void register(string path, Object asset) { s_registered[path] = asset; }

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
		public static Object Load(string path, Type type)
		{
			Object found;
			if (s_registered.TryGetValue(path, out found) && type.IsInstanceOfType(found)) { return found; }
			// A path that was not registered gives a blank placeholder, unlike Unity, which
			// returns null.
			if (type == typeof(GameObject) || type == typeof(Object)) { return Runtime.make_prefab(new GameObject(path)); }
			Object placeholder = (Object)Activator.CreateInstance(type, true);
			placeholder.name = path;
			return placeholder;
		}

		public static void UnloadUnusedAssets() { }
	} // Resources

	public static class Random
	{
		private static System.Random s_random = make();

		internal static void reset() { s_random = make(); }

		private static System.Random make()
		{
			int seed;
			return int.TryParse(Environment.GetEnvironmentVariable("GAME_SEED"), out seed) ? new System.Random(seed) : new System.Random();
		}

		public static int Range(int min, int max) { return max <= min ? min : s_random.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)s_random.NextDouble() * (max - min); }
		public static float value { get { return (float)s_random.NextDouble(); } }
		public static Vector3 insideUnitSphere
		{
			get
			{
				Vector3 v;
				do { v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f)); } while (v.sqrMagnitude > 1f);
				return v;
			}
		}
		public static Quaternion rotation { get { return Quaternion.Euler(Range(0f, 360f), Range(0f, 360f), Range(0f, 360f)); } }
	} // Random
} // UnityEngine
