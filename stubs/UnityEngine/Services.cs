// Stand-in for the Unity engine's static services (time, saved prefs, levels, input, screen, log,
// the phone's busy spinner), which can't run here.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>
		/// The frame's step times timeScale.
		/// </summary>
		public static float deltaTime;
		public static float timeScale = 1;
	}

	/// <summary>
	/// Saved values, kept in memory for the run.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();
		static readonly Dictionary<string, string> strings = new Dictionary<string, string> ();

		public static int GetInt (string key)
		{
			return ints.GetValueOrDefault (key);
		}

		public static void SetInt (string key, int value)
		{
			ints [key] = value;
		}

		public static string GetString (string key)
		{
			return strings.GetValueOrDefault (key, "");
		}

		public static void SetString (string key, string value)
		{
			strings [key] = value;
		}

		public static void Save ()
		{
		}

		public static void DeleteAll ()
		{
			ints.Clear ();
			strings.Clear ();
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		/// <summary>
		/// At the next frame the scene goes and scene index is built.
		/// </summary>
		public static void LoadLevel (int index)
		{
			Engine.pendingLevel = index;
		}

		public static void OpenURL (string url)
		{
			Console.WriteLine ("open " + url);
		}

		public static void Quit ()
		{
			Console.WriteLine ("quit");
			Engine.Quitting = true;
		}
	}

	public enum KeyCode
	{
		Escape
	}

	/// <summary>
	/// A key is down during the frame after the start presses it.
	/// </summary>
	public static class Input
	{
		public static bool GetKey (KeyCode key)
		{
			return Engine.keys.Contains (key);
		}

		public static bool GetKeyDown (KeyCode key)
		{
			return Engine.keys.Contains (key);
		}
	}

	public static class Screen
	{
		public static int width { get { return 1920; } }
		public static int height { get { return 1080; } }
	}

	public static class Debug
	{
		/// <summary>
		/// Writes to standard error, the player's log.
		/// </summary>
		public static void Log (object message)
		{
			Console.Error.WriteLine (message);
		}
	}

	public enum AndroidActivityIndicatorStyle
	{
		InversedLarge
	}

	/// <summary>
	/// A phone's busy spinner; with no device here it does nothing.
	/// </summary>
	public static class Handheld
	{
		public static void SetActivityIndicatorStyle (AndroidActivityIndicatorStyle style)
		{
		}

		public static void StartActivityIndicator ()
		{
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}
}
