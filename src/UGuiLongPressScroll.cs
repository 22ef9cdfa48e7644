/*
 * Long-press button inside a scroll view. A long press fires once per press unless the scroll
 * moved after the pointer went down, and a plain click advances the current chat.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


/// <summary>
/// LongPressできるクリック判定。
/// スクロール中は長押しを発火させない。
/// </summary>
public class UGuiLongPressScroll : UGuiLongPress, IPointerClickHandler {
	[SerializeField]
	private ScrollRect scrollRect;
	bool changed;

	
	
	public override void Update()
	{
		if (pressed && nextTime < Time.realtimeSinceStartup && !triggerLock && !changed)
		{
			onLongPress.Invoke();
			triggerLock = true;
		}
	}

	public override void OnPointerDown(PointerEventData eventData)
	{
		base.OnPointerDown(eventData);
		changed = false;
	}

	//クリック部分のみで使用する
	public void OnPointerClick(PointerEventData eventData)
	{
		if (!SingletonMonoBehaviour<ChatManager>.Instance.chatNow )
		{
			return;
		}
		// Checking with FindObjectOfType first avoids the singleton's error log in scenes that
		// have no TutorialManager.
		TutorialManager tutori = (TutorialManager)FindObjectOfType(typeof(TutorialManager));
		if (tutori)
		{
			SingletonMonoBehaviour<TutorialManager>.Instance.ChatTutorialOff();
		}
		SingletonMonoBehaviour<ChatManager>.Instance.DoKaiwa(false);
		
	}
	
	public void OnValueChangedScroll(Vector2 pos)
	{
		changed = true;
	}
	
}
