// Stand-in for the Unity engine (not the engine itself): UI components, UnityEvent and pointer event data.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	// A disabled Text is hidden.
	public class Text : Behaviour { public string text = ""; }
	public class Image : Behaviour { public Color color = new Color(1, 1, 1, 1); }
	public class Button : Behaviour { public bool interactable = true; }
	public class Slider : Behaviour { public float value; }

	public class Toggle : Behaviour
	{
		bool on;
		public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();
		public bool isOn { get { return on; } set { if (on == value) return; on = value; onValueChanged.Invoke(value); } }
	}

	public class Scrollbar : Behaviour
	{
		float current;
		public UnityEvent<float> onValueChanged = new UnityEvent<float>();
		/// <summary>
		/// There is no clamping here. Unity's Scrollbar keeps value within 0 to 1, while this stub
		/// stores any number and passes it to listeners.
		/// </summary>
		public float value { get { return current; } set { if (current == value) return; current = value; onValueChanged.Invoke(value); } }
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEvent<T0>
	{
		readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
		public void Invoke(T0 arg0) { foreach (UnityAction<T0> call in listeners.ToArray()) call(arg0); }
	}
}

namespace UnityEngine.EventSystems
{
	public class BaseEventData { }

	public class PointerEventData : BaseEventData
	{
		public int pointerId;
		public Vector2 position;
	}
}
