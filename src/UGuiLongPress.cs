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
