// Stand-in of Unity's engine: Time, PlayerPrefs, Application, Debug and Input.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;

		/// <summary>
		/// One frame is 0.02 s of game time, times timeScale.
		/// </summary>
		public static float deltaTime { get { return 0.02f * timeScale; } }

		public static float time { get; internal set; }
	}

	/// <summary>
	/// Kept in memory for the run.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			return ints.TryGetValue(key, out var v) ? v : 0;
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}

		public static void DeleteAll()
		{
			ints.Clear();
		}
	}

	public static class Application
	{
		public static string identifier;
		public static string companyName;

		/// <summary>
		/// The scene is swapped at the end of the frame.
		/// </summary>
		public static void LoadLevel(int index)
		{
			Engine.pendingScene = index;
		}

		public static int loadedLevel { get { return Engine.loadedScene; } }

		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL " + url);
		}

		public static void Quit()
		{
			Engine.quit = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}

		public static void DrawRay(Vector3 start, Vector3 dir, Color color)
		{
		}

		public static void DrawLine(Vector3 start, Vector3 end, Color color)
		{
		}
	}

	/// <summary>
	/// Fed by the host for one frame.
	/// </summary>
	public static class Input
	{
		internal static bool fire1;
		internal static KeyCode? key;

		public static Vector3 mousePosition { get; private set; }

		public static bool GetButtonDown(string buttonName)
		{
			return fire1 && buttonName == "Fire1";
		}

		public static bool GetKeyDown(KeyCode code)
		{
			return key == code;
		}

		public static void Click(Vector3 screenPoint)
		{
			fire1 = true;
			mousePosition = screenPoint;
		}

		public static void PressKey(KeyCode code)
		{
			key = code;
		}
	}
}
