/*
 * Stand-in for the Unity engine's UI: texts, images, buttons and sliders, and the events that a
 * scene wires to them as the Unity editor does.
 */
using System.Collections.Generic;

namespace UnityEngine.Events {
	/// <summary>
	/// Events call their listeners in the order added, and the controls are plain fields.
	/// </summary>
	public delegate void UnityAction ();
	public delegate void UnityAction<T0> (T0 arg0);

	public class UnityEvent {
		List<UnityAction> calls = new List<UnityAction> ();

		public void AddListener (UnityAction call) {
			calls.Add (call);
		}

		public void Invoke () {
			calls.ForEach (call => call ());
		}
	}

	public class UnityEvent<T0> {
		List<UnityAction<T0>> calls = new List<UnityAction<T0>> ();

		public void AddListener (UnityAction<T0> call) {
			calls.Add (call);
		}

		public void Invoke (T0 arg0) {
			calls.ForEach (call => call (arg0));
		}
	}
}

namespace UnityEngine.EventSystems {
	public class BaseEventData {
		public GameObject selectedObject;
	}
}

namespace UnityEngine.UI {
	using UnityEngine.Events;

	public class RectTransform : Transform {
		public Vector2 sizeDelta;
	}

	public class Text : Behaviour {
		public string text = "";
		public int resizeTextMaxSize = 40;
	}

	public class Image : Behaviour {
		public Sprite sprite;
		/// <summary>
		/// In Unity this is the object's own transform; here it is a separate one outside the
		/// hierarchy.
		/// </summary>
		public RectTransform rectTransform { get; } = new RectTransform ();
	}

	public class Selectable : Behaviour {
		public bool interactable = true;
	}

	public class Button : Selectable {
		public UnityEvent onClick = new UnityEvent ();
	}

	public class Slider : Selectable {
		public UnityEvent<float> onValueChanged = new UnityEvent<float> ();
		float current;

		/// <summary>
		/// Kept within 0..1; a change calls onValueChanged.
		/// </summary>
		public float value {
			get { return current; }
			set {
				value = Mathf.Clamp01 (value);
				if (value != current) {
					current = value;
					onValueChanged.Invoke (value);
				}
			}
		}
	}
}
