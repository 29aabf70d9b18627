using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: does the engine's part. It loads scene 0, runs 60 frames a game second and takes a
/// player's input, one command a line; after each command it prints what a player would see change.
/// </summary>
public static class Program
{
	const float Step = 1f / 60;
	static Dictionary<string, string> seen = new Dictionary<string, string> ();

	static void Main ()
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Engine.Build = n => {
			Scenes.Build (n);
			Console.WriteLine ("scene " + n + " loaded");
			seen = Look ();
		};
		Application.LoadLevel (0);
		Engine.Frame (Step);
		Report ();
		string line;
		while (!Engine.Quitting && (line = Console.ReadLine ()) != null) {
			Run (line);
			Report ();
		}
	}

	/// <summary>
	/// wait S, press KEY, click X Y, send OBJECT MESSAGE TAG, or a UI button's method; then a frame.
	/// </summary>
	public static void Run (string line)
	{
		string[] word = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (word.Length == 0)
			return;
		KeyCode key;
		if (word [0] == "wait") {
			for (int i = (int)Math.Round (float.Parse (word [1], CultureInfo.InvariantCulture) / Step); i > 1; i--)
				Engine.Frame (Step);
		} else if (word [0] == "press" && Enum.TryParse (word [1], out key)) {
			Engine.Press (key);
		} else if (word [0] == "click") {
			Engine.Click (float.Parse (word [1], CultureInfo.InvariantCulture) * Screen.width, float.Parse (word [2], CultureInfo.InvariantCulture) * Screen.height);
		} else if (word [0] == "send") {
			Send (word [1], word [2], word [3]);
		} else if (!Button (word [0])) {
			Console.WriteLine ("unknown " + line);
		}
		Engine.Frame (Step);
	}

	public static GameObject Find (string name)
	{
		return Engine.Objects.Find (o => o.name == name);
	}

	/// <summary>
	/// Delivers a trigger or collision message to the object, from an object tagged tag.
	/// </summary>
	static void Send (string name, string message, string tag)
	{
		GameObject target = Find (name);
		if (target == null) {
			Console.WriteLine ("no object " + name);
			return;
		}
		GameObject from = Engine.Objects.Find (o => o.tag == tag) ?? new GameObject (tag) { tag = tag };
		if (message == "OnCollisionEnter") {
			ContactPoint contact = new ContactPoint { point = target.transform.position, normal = Vector3.up };
			target.SendMessage (message, new Collision { gameObject = from, contacts = new [] { contact } });
		} else {
			target.SendMessage (message, new Collider { gameObject = from });
		}
	}

	/// <summary>
	/// A UI button press: calls that public method on each script of the scene that declares it.
	/// </summary>
	static bool Button (string method)
	{
		bool found = false;
		foreach (MonoBehaviour script in UnityEngine.Object.FindObjectsOfType (typeof (MonoBehaviour))) {
			MethodInfo press = script.GetType ().GetMethod (method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes);
			if (press != null) {
				press.Invoke (script, null);
				found = true;
			}
		}
		return found;
	}

	//=====What a player sees=====
	static Dictionary<string, string> Look ()
	{
		Dictionary<string, string> now = new Dictionary<string, string> ();
		now ["time scale"] = Time.timeScale.ToString ();
		foreach (GameObject o in Engine.Objects) {
			now [o.name] = o.activeSelf ? "shown" : "hidden";
			if (o.GetComponent<Text> () is Text text)
				now [o.name + " text"] = text.text;
			if (o.GetComponent<Scrollbar> () is Scrollbar bar)
				now [o.name + " bar"] = bar.size.ToString ("0.##");
			if (o.GetComponent<Slider> () is Slider slider)
				now [o.name + " slider"] = slider.value.ToString ("0.##");
			if (o.GetComponent<Camera> () is Camera view)
				now [o.name + " camera"] = view.enabled ? "on" : "off";
		}
		return now;
	}

	/// <summary>
	/// One line for each change since the last report; names hold no space, so a key without one is
	/// an object that appeared or was removed.
	/// </summary>
	static void Report ()
	{
		Dictionary<string, string> now = Look ();
		foreach (KeyValuePair<string, string> item in now)
			if (!seen.ContainsKey (item.Key)) {
				if (!item.Key.Contains (' '))
					Console.WriteLine (item.Key + " appeared");
			} else if (seen [item.Key] != item.Value) {
				Console.WriteLine (item.Key + " " + item.Value);
			}
		foreach (string key in seen.Keys)
			if (!now.ContainsKey (key) && !key.Contains (' '))
				Console.WriteLine (key + " removed");
		seen = now;
	}
	//============================
}
