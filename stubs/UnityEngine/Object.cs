// Stand-in for the Unity engine, which can't run here: the scene's objects and their components,
// with only the members that the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Copies a GameObject into the scene as "name(Clone)" at that place.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject (source.name + "(Clone)");
			copy.tag = source.tag;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>
		/// Takes a GameObject out of the scene t game seconds later.
		/// </summary>
		public static void Destroy (Object obj, float t)
		{
			Engine.Later (t, () => Engine.Objects.Remove (obj as GameObject));
		}

		/// <summary>
		/// The components of that type on shown objects, in an array of that element type.
		/// </summary>
		public static Object[] FindObjectsOfType (Type type)
		{
			List<Component> found = new List<Component> ();
			foreach (GameObject o in Engine.Objects)
				if (o.activeSelf)
					found.AddRange (o.components.FindAll (type.IsInstanceOfType));
			Object[] all = (Object[])Array.CreateInstance (type, found.Count);
			Array.Copy (found.ToArray (), all, found.Count);
			return all;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();

		/// <summary>
		/// A new object joins the running scene.
		/// </summary>
		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.Objects.Add (this);
		}

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get; private set; } = true;

		public void SetActive (bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent (typeof (T));
		}

		/// <summary>
		/// Adds first what the script's [RequireComponent] names, if the object lacks it.
		/// </summary>
		public Component AddComponent (Type type)
		{
			foreach (RequireComponent needed in type.GetCustomAttributes (typeof (RequireComponent), true))
				if (components.Find (needed.type.IsInstanceOfType) == null)
					AddComponent (needed.type);
			Component added = (Component)Activator.CreateInstance (type);
			added.gameObject = this;
			components.Add (added);
			return added;
		}

		public T GetComponent<T> ()
		{
			foreach (Component c in components)
				if (c is T found)
					return found;
			return default (T);
		}

		/// <summary>
		/// Calls that method, private ones too, on each script of a shown object.
		/// </summary>
		public void SendMessage (string methodName, object value)
		{
			if (activeSelf)
				foreach (Component c in components.ToArray ())
					if (c is MonoBehaviour)
						Engine.Call (c, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		readonly Dictionary<string, int> cancels = new Dictionary<string, int> ();

		/// <summary>
		/// Calls that method after delay game seconds, unless CancelInvoke drops it before then.
		/// </summary>
		public void Invoke (string methodName, float time)
		{
			int cancelled = cancels.GetValueOrDefault (methodName);
			Engine.Later (time, () => {
				if (cancels.GetValueOrDefault (methodName) == cancelled)
					Engine.Call (this, methodName);
			});
		}

		/// <summary>
		/// Drops every queued Invoke of that method.
		/// </summary>
		public void CancelInvoke (string methodName)
		{
			cancels [methodName] = cancels.GetValueOrDefault (methodName) + 1;
		}

		/// <summary>
		/// Runs the first step at once and each later step on a later frame, after its wait.
		/// </summary>
		public void StartCoroutine (IEnumerator routine)
		{
			if (routine.MoveNext ()) {
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				Engine.Later (wait == null ? 0 : wait.seconds, () => StartCoroutine (routine));
			}
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		/// <summary>
		/// Turns by Euler degrees about the object's own axes.
		/// </summary>
		public void Rotate (Vector3 eulers)
		{
			rotation = rotation * Quaternion.Euler (eulers.x, eulers.y, eulers.z);
		}

		public void Rotate (float xAngle, float yAngle, float zAngle)
		{
			Rotate (new Vector3 (xAngle, yAngle, zAngle));
		}

		public void LookAt (Transform target)
		{
			rotation = Quaternion.LookRotation (target.position - position);
		}
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type type;

		public RequireComponent (Type requiredComponent)
		{
			type = requiredComponent;
		}
	}
}
