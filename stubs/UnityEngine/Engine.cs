// Stand-in for the Unity engine's player loop, which can't run here. The start and the tests call
// Frame to step one frame, and set Build to make scene n when Application.LoadLevel(n) asks for it.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Every object of the running scene, shown or hidden.
		/// </summary>
		public static readonly List<GameObject> Objects = new List<GameObject> ();

		/// <summary>
		/// Makes scene n, when a level load asks for it.
		/// </summary>
		public static Action<int> Build;

		/// <summary>
		/// Set by Application.Quit: the start ends.
		/// </summary>
		public static bool Quitting;

		internal static int pendingLevel = -1;
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		internal static Vector3? click;

		static double time;
		static int frame;
		static readonly List<(double due, int frame, Action run)> timers = new List<(double, int, Action)> ();

		//=====Input for the next frame=====
		public static void Press (KeyCode key)
		{
			keys.Add (key);
		}

		/// <summary>
		/// An IMGUI click in screen pixels, from the top left.
		/// </summary>
		public static void Click (float x, float y)
		{
			click = new Vector3 (x, y, 0);
		}
		//==================================

		/// <summary>
		/// One frame: a pending level load, Awake and Start for new scripts, the frame's messages,
		/// then the Invokes, coroutine steps and Destroys that are due.
		/// </summary>
		public static void Frame (float step)
		{
			if (pendingLevel >= 0) {
				Objects.Clear ();
				timers.Clear ();
				Application.loadedLevel = pendingLevel;
				pendingLevel = -1;
				Build (Application.loadedLevel);
			}
			frame++;
			Time.deltaTime = step * Time.timeScale;
			time += Time.deltaTime;

			// A script shown during another's Awake gets its own Awake before any Start.
			while (Send ("Awake", s => !s.awoken && (s.awoken = true))) ;
			Send ("Start", s => s.enabled && !s.started && (s.started = true));
			if (Time.timeScale > 0)
				Send ("FixedUpdate", s => s.enabled && s.started);
			Send ("Update", s => s.enabled && s.started);
			Send ("LateUpdate", s => s.enabled && s.started);
			Send ("OnGUI", s => s.enabled && s.started);

			foreach (var timer in timers.FindAll (t => t.frame < frame && t.due <= time)) {
				timers.Remove (timer);
				timer.run ();
			}
			keys.Clear ();
			click = null;
		}

		internal static void Later (float delay, Action run)
		{
			timers.Add ((time + delay, frame, run));
		}

		/// <summary>
		/// Calls the message on each script of a shown object that passes the test.
		/// </summary>
		static bool Send (string message, Func<MonoBehaviour, bool> test)
		{
			bool any = false;
			foreach (GameObject o in Objects.ToArray ())
				foreach (Component c in o.components.ToArray ())
					if (c is MonoBehaviour script && o.activeSelf && test (script)) {
						any = true;
						Call (script, message);
					}
			return any;
		}

		internal static void Call (Component script, string methodName, params object[] args)
		{
			MethodInfo method = script.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke (script, method.GetParameters ().Length == 0 ? null : args);
		}
	}
}
