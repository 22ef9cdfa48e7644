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

		object ICopiedEvent.CopyFor(Func<object, object> map)
		{
			var copy = (UnityEvent)Activator.CreateInstance(GetType());
			foreach (var call in calls) copy.calls.Add(Rebind(call, map));
			return copy;
		}

		internal static T Rebind<T>(T call, Func<object, object> map) where T : Delegate
		{
			object target = map(call.Target);
			return target == call.Target ? call : (T)Delegate.CreateDelegate(typeof(T), target, call.Method);
		}

		public void AddListener(UnityAction call) { calls.Add(call); }

		public void Invoke()
		{
			foreach (var call in calls.ToArray()) call();
		}
	}

	public abstract class UnityEvent<T0> : ICopiedEvent
	{
		readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();

		object ICopiedEvent.CopyFor(Func<object, object> map)
		{
			var copy = (UnityEvent<T0>)Activator.CreateInstance(GetType());
			foreach (var call in calls) copy.calls.Add(UnityEvent.Rebind(call, map));
			return copy;
		}

		public void AddListener(UnityAction<T0> call) { calls.Add(call); }

		public void Invoke(T0 arg0)
		{
			foreach (var call in calls.ToArray()) call(arg0);
		}
	}
}

namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler { }

	public interface IPointerClickHandler : IEventSystemHandler
	{
		void OnPointerClick(PointerEventData eventData);
	}

	public interface IPointerDownHandler : IEventSystemHandler
	{
		void OnPointerDown(PointerEventData eventData);
	}

	public interface IPointerUpHandler : IEventSystemHandler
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

	public class MaskableGraphic : Graphic { }

	public class Text : MaskableGraphic
	{
		string m_text = "";

		public virtual string text { get { return m_text; } set { m_text = value ?? ""; } }
	}

	public class Image : MaskableGraphic
	{
		public Sprite sprite { get; set; }
	}

	public class RawImage : MaskableGraphic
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
			onValueChanged.Invoke(new Vector2(p.x, verticalNormalizedPosition));
		}
	}
}
