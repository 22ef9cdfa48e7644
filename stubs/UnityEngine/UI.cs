// Stand-in for Unity's UI system (UnityEngine.Events, UnityEngine.EventSystems, UnityEngine.UI):
// called members only. Nothing is drawn; the host raises the pointer events.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public delegate void UnityAction<T0>(T0 arg0);

	/// <summary>A copied object's event calls the copies of the objects its listeners belonged to.</summary>
	internal interface ICopiedEvent
	{
		object CopyFor(Func<object, object> map);
	}

	public class UnityEvent : ICopiedEvent
	{
		readonly List<UnityAction> calls = new List<UnityAction>();

		/// <summary>
		/// Listeners added through AddListener are carried to the copy, each retargeted to the
		/// copied object where one exists. Unity does not serialize runtime listeners, so its
		/// copies start without them.
		/// </summary>
		object ICopiedEvent.CopyFor(Func<object, object> map)
		{
			var copy = (UnityEvent)Activator.CreateInstance(GetType());
			foreach (var call in calls)
			{
				object target = map(call.Target);
				copy.calls.Add(target == call.Target ? call : (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), target, call.Method));
			}
			return copy;
		}

		public void AddListener(UnityAction call) { calls.Add(call); }

		public void RemoveAllListeners() { calls.Clear(); }

		public void Invoke()
		{
			foreach (var call in calls.ToArray()) call();
		}
	}

	/// <summary>
	/// This event is copied by reference on Instantiate, so a copy shares it and its listeners with
	/// the original.
	/// </summary>
	public abstract class UnityEvent<T0>
	{
		readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();

		public void AddListener(UnityAction<T0> call) { calls.Add(call); }

		public void Invoke(T0 arg0)
		{
			foreach (var call in calls.ToArray()) call(arg0);
		}
	}
}

namespace UnityEngine.EventSystems
{
	public interface IPointerClickHandler
	{
		void OnPointerClick(PointerEventData eventData);
	}

	public interface IPointerDownHandler
	{
		void OnPointerDown(PointerEventData eventData);
	}

	public interface IPointerUpHandler
	{
		void OnPointerUp(PointerEventData eventData);
	}

	public class PointerEventData { }

	public abstract class UIBehaviour : MonoBehaviour
	{
		protected virtual void Start() { }
	}
}

namespace UnityEngine.UI
{
	public class Graphic : UIBehaviour
	{
		Color m_color = new Color(1f, 1f, 1f, 1f);

		public virtual Color color { get { return m_color; } set { m_color = value; } }
	}

	public class Text : Graphic
	{
		string m_text = "";

		public virtual string text { get { return m_text; } set { m_text = value ?? ""; } }
	}

	public class Image : Graphic
	{
		public Sprite sprite { get; set; }
	}

	public class RawImage : Graphic
	{
		public Texture texture { get; set; }
	}

	public class Selectable : UIBehaviour
	{
		public bool interactable { get; set; } = true;
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent { }

		public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
	}

	public class Toggle : Selectable
	{
		public bool isOn { get; set; }
	}

	public class InputField : Selectable
	{
		public class SubmitEvent : UnityEvent<string> { }

		string m_text = "";

		public string text { get { return m_text; } set { m_text = value ?? ""; } }

		public SubmitEvent onEndEdit { get; set; } = new SubmitEvent();
	}

	public class Scrollbar : Selectable
	{
		public float value { get; set; }
	}

	/// <summary>Raises onValueChanged in LateUpdate when its content has moved, as the real one does.</summary>
	public class ScrollRect : UIBehaviour
	{
		public class ScrollRectEvent : UnityEvent<Vector2> { }

		internal RectTransform content;
		Vector2 lastPosition;

		public bool horizontal { get; set; } = true;

		public float verticalNormalizedPosition { get; set; }

		public ScrollRectEvent onValueChanged { get; set; } = new ScrollRectEvent();

		public virtual void StopMovement() { }

		public virtual void OnBeginDrag(PointerEventData eventData) { }

		public virtual void OnEndDrag(PointerEventData eventData) { }

		void LateUpdate()
		{
			if (content == null) return;
			Vector2 p = content.anchoredPosition;
			if (p.x == lastPosition.x && p.y == lastPosition.y) return;
			lastPosition = p;
			// The x passed here is the content's raw anchored x, not a 0-to-1 value as in Unity's
			// normalizedPosition.
			onValueChanged.Invoke(new Vector2(p.x, verticalNormalizedPosition));
		}
	}
}
