// Stand-in for Unity's UI components (UnityEngine.UI): the fields the scripts read and write.
using System;

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class Image : Component
	{
		public Color color = Color.white;
	}

	public class Slider : Component
	{
		float current;
		public Action<float> onValueChanged;

		/// <summary>
		/// As in Unity, a new value is passed on to the slider's On Value Changed.
		/// </summary>
		public float value
		{
			get { return current; }
			set
			{
				if (current != value)
				{
					current = value;
					onValueChanged?.Invoke(value);
				}
			}
		}
	}
}
