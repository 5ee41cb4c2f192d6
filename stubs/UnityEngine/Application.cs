// Stand-in for Unity's application services: scene loading by name or build index (taking effect at
// the end of the frame), time, mouse input, PlayerPrefs kept in a file in persistentDataPath
// (the folder named by BIRD_GAME_DATA, else a folder of the user's), the log, coroutine waits, and
// the device: opened links and full-screen movies are printed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Application
	{
		public static int targetFrameRate;
		public static string loadedLevelName => Engine.loadedLevelName;
		public static int loadedLevel => Engine.loadedLevel;
		public static int levelCount => Engine.levelCount;

		public static string persistentDataPath => Environment.GetEnvironmentVariable("BIRD_GAME_DATA")
			?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "bird-game");

		public static void LoadLevel(string name) => Engine.pendingLoad = name;

		public static void LoadLevel(int index) => Engine.pendingLoad = index;

		public static void OpenURL(string url) => Console.WriteLine("open url: " + url);
	}

	public static class PlayerPrefs
	{
		static string file;
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values
		{
			get
			{
				string path = Path.Combine(Application.persistentDataPath, "prefs.txt");
				if (path != file)
				{
					file = path;
					values = File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
				}
				return values;
			}
		}

		public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : defaultValue;

		public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out string v) ? v : defaultValue;

		public static void SetInt(string key, int value) => SetString(key, value.ToString());

		/// <summary>
		/// Every change is written to the file at once. Unity keeps changes in memory until
		/// PlayerPrefs.Save or quitting.
		/// </summary>
		public static void SetString(string key, string value)
		{
			Values[key] = value;
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>
		/// A frame always lasts a sixtieth of a second times timeScale. Unity measures the real
		/// frame time instead.
		/// </summary>
		public static float deltaTime => timeScale / 60f;
		public static float smoothDeltaTime => deltaTime;
	}

	public static class Input
	{
		/// <summary>
		/// Only button 0 can report true here. Unity also reports buttons 1 and 2.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => button == 0 && Engine.mouseDown;
		public static bool GetMouseButton(int button) => button == 0 && Engine.mouseHeld;
		public static bool GetMouseButtonUp(int button) => button == 0 && Engine.mouseUp;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class WaitForEndOfFrame
	{
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header)
		{
		}
	}

	public enum FullScreenMovieControlMode { CancelOnInput }

	public enum FullScreenMovieScalingMode { Fill }

	public static class Handheld
	{
		public static void PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode) => Console.WriteLine("movie: " + path);
	}
}
