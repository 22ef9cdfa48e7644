/*
 * Gives the player an item when its click point is clicked. OnClick replaces NormalAction's flow
 * rather than calling it. After the area-lock check it asks ItemManager to place the item, and
 * only if that yields a transform does it hide the click point (unless leaveTarget is set), hide
 * the optional mob, play the sound, run the callback, start a chat and set clickFlag. Item and
 * member use on this target simply run the same click and return false.
 */
using UnityEngine;
using System.Collections;
using Lanvavan;

public class GetItemAction : NormalAction
{
	protected string getFlag;

	/// <summary>
	/// 対象物(だるま)にも、イベントが必要時に指定する
	/// </summary>
	private IVisibleOnOff mob;

	/// <summary>
	/// アイテムID
	/// </summary>
	private string itemID;

	/// <summary>
	/// クリック後も対象を残す
	/// </summary>
	protected bool leaveTarget;

	public GetItemAction(Hashtable parameters) : base(parameters)
	{
		itemID = (string)parameters["itemID"];
		mob = (IVisibleOnOff)parameters["mob"];
		// A missing or non-bool entry becomes false, so the click point is hidden by default.
		leaveTarget = parameters["leaveTarget"] as bool? ?? false;
	}


	/// <summary>
	/// ウツワ以外で取得できるアイテムが存在するので
	/// メッセージのキーでアイテムのOnOffを管理する
	/// </summary>
	public override void OnClick()
	{
		Debug.Log("GetItemAction::OnClick()");
		if ( SingletonMonoBehaviour<PlaceManager>.Instance.areaLockFlg )
		{
			return;
		}

		Transform t = SingletonMonoBehaviour<ItemManager>.Instance.SetItemById( itemID, key );
		if (t == null)
		{
			return;
		}
		if (leaveTarget == false)
		{
			// クリックして消えるアイテム用
			Debug.Log("クリックポイントをOFF");
			target.VisibleOff();
		}
		if (mob != null)
		{
			mob.VisibleOff();
		}
		if (sound != null)
		{
			SingletonMonoBehaviour<SoundManager>.Instance.PlaySe(sound);
		}
		if (clickFunc != null)
		{
			clickFunc.Invoke();
		}

		Debug.Log("itemID >>" + itemID);
		if (chatList != null)
		{
			Debug.Log("CHAT LIST IS NOT NULL");
			// The int form of Random.Range excludes its upper bound, so three chats give index 0,
			// 1 or 2.
			int randomID = Random.Range(0, chatList.Count);
			SingletonMonoBehaviour<ChatManager>.Instance.StartChat(chatList[randomID]);
		}
		else if (chat != null)
		{
			SingletonMonoBehaviour<ChatManager>.Instance.StartChat(chat);
		}

		if (clickFlag != null)
		{
			SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag(clickFlag, true);
		}
	}

	/// <summary>
	/// IClickState overide.
	/// </summary>
	/// <param name="info">Identifier.</param>
	public override bool OnItemUse(SimpleInfo info)
	{
		OnClick();
		return false;
	}

	/// <summary>
	/// IClickState overide.
	/// </summary>
	/// <param name="info">Identifier.</param>
	public override bool OnMemberUse(SimpleInfo info)
	{
		OnClick();
		return false;
	}
}
