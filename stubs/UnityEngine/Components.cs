// Stand-in for the Unity engine's sound, camera, navigation, animation, physics messages and IMGUI,
// which can't run here: plain data, and lines on standard output for what a player would hear or see.
using System;

namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot (AudioClip clip, float volumeScale)
		{
			Console.WriteLine ("sound " + clip.name);
		}
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class Camera : Behaviour
	{
	}

	/// <summary>
	/// Moves nothing: arrivals reach the scripts as trigger messages.
	/// </summary>
	public class NavMeshAgent : Behaviour
	{
		public Vector3 destination;
		public float speed;
	}

	public class Animation : Behaviour
	{
		public bool isPlaying;

		public void Play ()
		{
			Console.WriteLine ("animation " + gameObject.name);
			isPlaying = true;
		}
	}

	//=====Physics messages, filled by the sender=====
	public class Collision
	{
		public GameObject gameObject;
		public ContactPoint[] contacts;
	}

	public struct ContactPoint
	{
		public Vector3 point;
		public Vector3 normal;
	}

	public class Collider
	{
		public GameObject gameObject;
	}
	//================================================

	public class GUIStyle
	{
		public int fontSize;
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles;
	}

	/// <summary>
	/// Draws nothing; a button takes the frame's click when it falls in its Rect.
	/// </summary>
	public static class GUI
	{
		public static GUISkin skin;

		public static void Box (Rect position, string text, GUIStyle style)
		{
		}

		public static void Label (Rect position, string text, GUIStyle style)
		{
		}

		public static bool Button (Rect position, string text, GUIStyle style)
		{
			if (Engine.click == null || !position.Contains (Engine.click.Value))
				return false;
			Engine.click = null;
			return true;
		}
	}
}
