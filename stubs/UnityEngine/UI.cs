// Stand-in for Unity's UI components (no registry serves the engine): plain data with the members
// that the project calls; nothing is drawn. The host clicks a Button by invoking its onClick.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	[Serializable]
	public class UnityEvent
	{
		/// <summary>
		/// Calls set up as a scene sets them up: they are copied with the object, pointed at the copy.
		/// </summary>
		[SerializeField]
		private List<Action> persistentCalls = new List<Action>();

		private List<Action> listeners = new List<Action>();

		public void AddPersistentListener(Action call) { persistentCalls.Add(call); }
		public void AddListener(Action call) { listeners.Add(call); }
		public void RemoveListener(Action call) { listeners.Remove(call); }

		public void Invoke()
		{
			foreach (var call in persistentCalls.Concat(listeners).ToList())
				call();
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text;
	}

	public class Image : MonoBehaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
		public bool preserveAspect;
	}

	public class Button : MonoBehaviour
	{
		public Image image;
		public UnityEvent onClick = new UnityEvent();
	}

	public class Slider : MonoBehaviour
	{
		public float minValue;
		public float maxValue = 1;

		[SerializeField]
		private float m_Value;

		/// <summary>
		/// Held within minValue and maxValue.
		/// </summary>
		public float value {
			get { return m_Value; }
			set { m_Value = Math.Clamp(value, minValue, maxValue); }
		}
	}

	public class AspectRatioFitter : MonoBehaviour
	{
	}
}
