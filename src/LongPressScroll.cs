/*
 * Extends ScrollRect to work with child LongPressButton components. Start gives each child present
 * at that moment a reference back to this scroll. CheckPressedStill records the button and reports
 * whether a drag is active. When a drag ends, the press of the recorded button is ended and the
 * button is cleared.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class LongPressScroll : UnityEngine.UI.ScrollRect
{
	[SerializeField]
	// 現在のLongPressButton
	private LongPressButton pressedButton;

	// ドラッグ中か
	public bool isDrag { get; private set; }


	void Start()
	{
		base.Start();
		// 親から全ての LongPressButton のスクリプトを探してセットしておく
		var buttons = this.GetComponentsInChildren<LongPressButton>();
		foreach (var button in buttons)
			button.scroll = this;
	}

	public bool CheckPressedStill( LongPressButton button )
	{
		// 現在のボタンをセットしておく
		this.pressedButton = button;

		// ドラッグ中ならボタンを更新しない
		if (this.isDrag)
			return true;

		return false;
	}

	// ドラッグ開始
	public override void OnBeginDrag(PointerEventData eventData)
	{
		base.OnBeginDrag(eventData);
		this.isDrag = true;
	}

	// ドラッグ終了
	public override void OnEndDrag(PointerEventData eventData)
	{
		base.OnEndDrag(eventData);
		this.isDrag = false;

		// 押しっぱなしだったら解除する
		if (this.pressedButton)
			this.pressedButton.EndPress();
		pressedButton = null;
	}
}
