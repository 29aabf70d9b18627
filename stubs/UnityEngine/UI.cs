// Stand-in for the Unity engine's UI components and scene manager, which can't run here.
using System;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Scrollbar : Behaviour
	{
		float barSize;

		/// <summary>
		/// Kept within 0..1.
		/// </summary>
		public float size
		{
			get { return barSize; }
			set { barSize = Math.Clamp (value, 0f, 1f); }
		}
	}

	public class Slider : Behaviour
	{
		public float value;
	}
}

namespace UnityEngine.SceneManagement
{
	public class SceneManager
	{
	}
}
