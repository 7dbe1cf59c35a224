// Stand-in for the Unity engine (UnityEngine): time, input (set by the start's commands), application,
// screen, random numbers, the debug log and the other static services the game calls.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float timeScale = 1f;

		internal static void Advance(float frame)
		{
			deltaTime = frame * timeScale;
			time += deltaTime;
		}

		internal static void Reset() { time = 0f; deltaTime = 0f; timeScale = 1f; }
	}

	public enum KeyCode { None, Escape, Space, Return }

	public struct Touch
	{
		public Vector2 position;
	}

	public static class Input
	{
		static Vector3 s_Mouse;
		static bool s_PressPending, s_ReleasePending, s_Holding;
		static bool s_Down, s_Up, s_Held;
		static readonly HashSet<string> s_KeysPending = new HashSet<string>();
		static readonly HashSet<string> s_Keys = new HashSet<string>();

		public static bool multiTouchEnabled;

		// The start's commands: a tap presses for one frame and releases in the next.
		public static void Tap(float x, float y) { s_Mouse = new Vector3(x, y, 0f); s_PressPending = true; s_ReleasePending = true; }
		public static void Hold(float x, float y) { s_Mouse = new Vector3(x, y, 0f); if (!s_Holding) s_PressPending = true; s_Holding = true; }
		public static void Release() { if (s_Holding) s_ReleasePending = true; s_Holding = false; }
		public static void Key(string name) { s_KeysPending.Add(name.ToLowerInvariant()); }

		internal static void BeginFrame()
		{
			s_Down = false;
			s_Up = false;
			if (s_PressPending) { s_PressPending = false; s_Down = true; s_Held = true; }
			else if (s_ReleasePending) { s_ReleasePending = false; s_Held = false; s_Up = true; }
			else s_Held = s_Holding;
			s_Keys.Clear();
			s_Keys.UnionWith(s_KeysPending);
			s_KeysPending.Clear();
		}

		internal static void Reset()
		{
			s_PressPending = s_ReleasePending = s_Holding = s_Down = s_Up = s_Held = false;
			s_KeysPending.Clear();
			s_Keys.Clear();
		}

		public static Vector3 mousePosition { get { return s_Mouse; } }
		/// <summary>
		/// Only the name Fire1 is known here, and any other name gives false, where Unity throws
		/// for a button it does not define.
		/// </summary>
		public static bool GetButtonDown(string buttonName) { return buttonName == "Fire1" && s_Down; }
		public static bool GetMouseButton(int button) { return button == 0 && s_Held; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && s_Up; }
		public static bool GetKeyDown(string name) { return s_Keys.Contains(name.ToLowerInvariant()); }
		public static bool GetKeyDown(KeyCode key) { return GetKeyDown(key.ToString()); }
		/// <summary>
		/// GetKey is true only in the frame a key command arrives, like GetKeyDown, while in Unity
		/// it stays true as long as the key is held.
		/// </summary>
		public static bool GetKey(string name) { return GetKeyDown(name); }
		public static Touch[] touches { get { return s_Held ? new Touch[] { new Touch { position = s_Mouse } } : new Touch[0]; } }
	}

	public static class Application
	{
		public static bool isEditor { get { return false; } }
		public static string loadedLevelName { get { return Runtime.LoadedLevel; } }
		public static void LoadLevel(string name) { Runtime.LoadLevel(name); }
		public static void LoadLevelAsync(string levelName) { Runtime.LoadLevel(levelName); }
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
		public static void Quit() { Debug.Log("Application.Quit"); Runtime.QuitRequested = true; }
	}

	public static class Screen
	{
		public static int width { get { return 960; } }
		public static int height { get { return 640; } }
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public enum QualityLevel { Fastest, Fast, Simple, Good, Beautiful, Fantastic }

	public static class QualitySettings
	{
		public static QualityLevel currentLevel;
	}

	public static class SystemInfo
	{
		// This machine and user: the save is kept between runs here, and one copied from elsewhere is not.
		public static string deviceUniqueIdentifier { get { return Environment.MachineName + "-" + Environment.UserName; } }
	}

	public static class Random
	{
		static System.Random s_Random = new System.Random();
		public static int seed { set { s_Random = new System.Random(value); } }
		public static float value { get { return (float)s_Random.NextDouble(); } }
		public static int Range(int min, int max) { return max <= min ? min : min + s_Random.Next(max - min); }
		public static float Range(float min, float max) { return min + (max - min) * (float)s_Random.NextDouble(); }
	}

	public static class GUI
	{
		/// <summary>
		/// Both GUI calls draw nothing, and Button always returns false, even where Unity would
		/// report a click.
		/// </summary>
		public static void Label(Rect position, string text) { }
		public static bool Button(Rect position, string text) { return false; }
	}

	public static class Debug
	{
		public static TextWriter Output = Console.Out;
		public static void Log(object message) { Output.WriteLine(message); }
		public static void LogError(object message)
		{
			Output.WriteLine("Error: " + message);
			Runtime.Errors.Add(message == null ? "null" : message.ToString());
		}
	}
}
