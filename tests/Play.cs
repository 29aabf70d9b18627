using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts from cleared prefs, loads its scene through the example's scene builder and
/// drives it with the example's commands.
/// </summary>
public abstract class Play
{
	readonly StringWriter said = new StringWriter ();

	protected Play ()
	{
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		AudioListener.pause = false;
		Engine.Quitting = false;
		Engine.Build = Scenes.Build;
		Console.SetOut (said);
	}

	protected static void Load (int level)
	{
		Application.LoadLevel (level);
		Engine.Frame (1f / 60);
	}

	protected static void Do (params string[] commands)
	{
		foreach (string command in commands)
			Program.Run (command);
	}

	protected static GameObject Find (string name)
	{
		return Program.Find (name);
	}

	protected static bool Shown (string name)
	{
		return Find (name).activeSelf;
	}

	protected static T Get<T> (string name)
	{
		return Find (name).GetComponent<T> ();
	}

	/// <summary>
	/// What the game printed: sounds, animations, opened addresses, quit.
	/// </summary>
	protected string Said ()
	{
		return said.ToString ();
	}
}
