using UnityEngine.EventSystems;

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
