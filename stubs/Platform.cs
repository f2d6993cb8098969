// Stand-in for the engine's platform services: Application (scene loads, data folder, network
// state), PlayerPrefs (kept in a file), JsonUtility (public fields as JSON), Time, Input, Screen
// and Debug. The host sets what a device would (Host.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public class AsyncOperation
	{
		internal string level;
		public bool isDone { get; internal set; }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		public static string persistentDataPath { get; internal set; } = Path.GetTempPath();
		public static NetworkReachability internetReachability { get; internal set; }
		public static int targetFrameRate = -1;
		/// <summary>True once the game asked to quit.</summary>
		public static bool quitRequested { get; internal set; }

		/// <summary>Done on the next frame: objects not kept are destroyed and the name changes.</summary>
		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			var op = new AsyncOperation { level = levelName };
			World.pendingLoad = op;
			return op;
		}
		/// <summary>
		/// Only records the request here, while Unity's player closes.
		/// </summary>
		public static void Quit() { quitRequested = true; }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed values here until the host changes them, while Unity reports the device's real
		/// screen size.
		/// </summary>
		public static int width = 800, height = 480;
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		/// <summary>
		/// Draws nothing here, while Unity draws the line in the editor's Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> values;
		static string loadedFrom;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, int> Values()
		{
			if (values != null && loadedFrom == FilePath) return values;
			values = new Dictionary<string, int>();
			loadedFrom = FilePath;
			if (File.Exists(FilePath))
				foreach (var line in File.ReadAllLines(FilePath))
				{
					int eq = line.LastIndexOf('=');
					if (eq > 0 && int.TryParse(line.Substring(eq + 1), out int v)) values[line.Substring(0, eq)] = v;
				}
			return values;
		}

		public static int GetInt(string key) { return Values().TryGetValue(key, out int v) ? v : 0; }
		public static bool HasKey(string key) { return Values().ContainsKey(key); }
		public static void SetInt(string key, int value)
		{
			Values()[key] = value;
			var lines = new List<string>();
			foreach (var pair in values) lines.Add(pair.Key + "=" + pair.Value);
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(FilePath, lines);
		}
	}

	public static class JsonUtility
	{
		static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true, NumberHandling = System.Text.Json.Serialization.JsonNumberHandling.AllowNamedFloatingPointLiterals };

		/// <summary>The object's public fields as JSON.</summary>
		public static string ToJson(object obj)
		{
			// This stub also writes public properties, which Unity's JsonUtility leaves out.
			return JsonSerializer.Serialize(obj, obj.GetType(), options);
		}

		/// <summary>Empty text gives null; text that is not JSON of the type throws ArgumentException.</summary>
		public static T FromJson<T>(string json)
		{
			if (string.IsNullOrWhiteSpace(json)) return default(T);
			try { return JsonSerializer.Deserialize<T>(json, options); }
			catch (JsonException e) { throw new ArgumentException("JSON parse error: " + e.Message, e); }
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public enum KeyCode { None = 0, Escape = 27 }

	public static class Input
	{
		internal static Touch[] touches = new Touch[0];
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
	}
}
