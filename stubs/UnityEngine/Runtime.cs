// Stand-in for the Unity engine's runtime services: Time, Input, Application, Screen, Debug and
// PlayerPrefs (kept in memory, written to the file PLAYERPREFS_FILE names on Save).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime;
		public static float time;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { None, Escape }
	public enum RuntimePlatform { Android, IPhonePlayer }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
		public int tapCount;
	}

	/// <summary>Touches and keys that the host sets hold for the next frame.</summary>
	public static class Input
	{
		private static List<Touch> nextTouches = new List<Touch>(), frameTouches = new List<Touch>();
		private static List<KeyCode> nextKeys = new List<KeyCode>(), frameKeys = new List<KeyCode>();

		public static void AddTouch(Touch touch) { nextTouches.Add(touch); }
		public static void HoldKey(KeyCode key) { nextKeys.Add(key); }

		internal static void NextFrame()
		{
			frameTouches = nextTouches;
			frameKeys = nextKeys;
			nextTouches = new List<Touch>();
			nextKeys = new List<KeyCode>();
		}

		public static int touchCount { get { return frameTouches.Count; } }
		public static Touch[] touches { get { return frameTouches.ToArray(); } }
		public static Touch GetTouch(int index) { return frameTouches[index]; }
		public static bool GetKey(KeyCode key) { return frameKeys.Contains(key); }
		/// <summary>
		/// This is the same as GetKey here, true on each frame the key is held, while Unity's
		/// GetKeyDown is true only on the frame the key is pressed.
		/// </summary>
		public static bool GetKeyDown(KeyCode key) { return frameKeys.Contains(key); }
	}

	public static class Screen
	{
		/// <summary>
		/// The size is fixed at 1280 by 720 here, unlike Unity, which reports the real screen size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public static class Application
	{
		/// <summary>
		/// The platform is always Android here, unlike Unity, which reports the device the player
		/// runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static void LoadLevel(string name) { EngineLoop.levelToLoad = name; }
		public static void OpenURL(string url) { Console.WriteLine("[url] " + url); }

		public static void Quit()
		{
			// The engine writes PlayerPrefs out when the application quits.
			PlayerPrefs.Save();
			Console.WriteLine("[app] quit");
			EngineLoop.quitRequested = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine(message); }
	}

	public static class PlayerPrefs
	{
		private static Dictionary<string, string> values;

		private static string FilePath()
		{
			string file = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
			if (!string.IsNullOrEmpty(file)) return file;
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "football-game", "playerprefs.txt");
		}

		/// <summary>Reads the saved values back, one "key=value" a line.</summary>
		internal static void Load()
		{
			values = new Dictionary<string, string>();
			if (!File.Exists(FilePath())) return;
			foreach (string line in File.ReadAllLines(FilePath()))
			{
				int i = line.IndexOf('=');
				if (i > 0) values[line.Substring(0, i)] = line.Substring(i + 1);
			}
		}

		private static Dictionary<string, string> Values()
		{
			if (values == null) Load();
			return values;
		}

		public static int GetInt(string key, int defaultValue) { return Values().ContainsKey(key) ? int.Parse(values[key]) : defaultValue; }
		public static void SetInt(string key, int value) { Values()[key] = value.ToString(); }
		public static string GetString(string key, string defaultValue) { return Values().ContainsKey(key) ? values[key] : defaultValue; }
		public static void SetString(string key, string value) { Values()[key] = value; }
		public static void DeleteKey(string key) { Values().Remove(key); }

		public static void Save()
		{
			string file = FilePath();
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
			File.WriteAllLines(file, Values().Select(kv => kv.Key + "=" + kv.Value));
		}
	}
}
