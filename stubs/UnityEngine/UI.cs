// Stand-in for the game engine's UI (UnityEngine.UI, UnityEngine.EventSystems, UnityEngine.Events)
// and its purchasing enums (UnityEngine.Purchasing): Text, Image and Button hold their values; the
// host presses buttons and reads texts.
using System;
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
	public class UIBehaviour : MonoBehaviour
	{
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		List<UnityAction> listeners = new List<UnityAction>();

		public void AddListener(UnityAction call)
		{
			listeners.Add(call);
		}

		public void Invoke()
		{
			foreach (UnityAction call in listeners.ToArray())
			{
				call();
			}
		}
	}
}

namespace UnityEngine.UI
{
	public class Graphic : EventSystems.UIBehaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class Selectable : EventSystems.UIBehaviour
	{
		[NonSerialized] bool pressed;

		/// <summary>
		/// The host holds the button down with press(true) and lets go with press(false).
		/// </summary>
		public void press(bool down)
		{
			pressed = down;
		}

		public bool IsPressed()
		{
			return pressed && enabled && gameObject.activeInHierarchy;
		}
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : Events.UnityEvent
		{
		}

		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}
}

namespace UnityEngine.Purchasing
{
	public enum InitializationFailureReason
	{
		PurchasingUnavailable
	}

	public enum PurchaseFailureReason
	{
		PurchasingUnavailable
	}
}
