using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

/// <summary>
/// Raises onLongPress once a press has been held for intervalAction seconds, once per press.
/// </summary>
public class UGuiLongPress : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
	public float intervalAction = 1f;

	public UnityEvent onLongPress = new UnityEvent();

	protected bool pressed;
	protected float nextTime;
	protected bool triggerLock;

	public virtual void Update()
	{
		if (pressed && nextTime < Time.realtimeSinceStartup && !triggerLock)
		{
			onLongPress.Invoke();
			triggerLock = true;
		}
	}

	public virtual void OnPointerDown(PointerEventData eventData)
	{
		pressed = true;
		triggerLock = false;
		nextTime = Time.realtimeSinceStartup + intervalAction;
	}

	public virtual void OnPointerUp(PointerEventData eventData)
	{
		pressed = false;
	}
}

/// <summary>
/// A long-press button inside a LongPressScroll: a press that turned into a scroll is ended by the
/// scroll when the drag ends.
/// </summary>
public class LongPressButton : UGuiLongPress
{
	public LongPressScroll scroll { get; set; }

	public override void OnPointerUp(PointerEventData eventData)
	{
		if (scroll && scroll.CheckPressedStill(this)) return;
		EndPress();
	}

	public void EndPress()
	{
		pressed = false;
	}
}
