/*
 * Base click behaviour shared by the action classes. The constructor reads all settings from a
 * Hashtable. OnClick plays feedback and shows the keyed message on every click, while clickFlag
 * and chats run only until the flag named by key is set. Item and member use first look for a
 * special reply text, then show a refusal or fall back to a click. Subclasses reuse key, target
 * and the feedback fields.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Lanvavan;

/// <summary>
/// 汎用スクリプト。
/// クリックして、ロード、イベント、フラグ
/// アイテム、メンバー、ロック
/// とかとか。
/// 
/// クリック時の効果音とかは、必要に応じて追加してね
/// </summary>
public class NormalAction : IClickState
{
	/// <summary>
	/// フラグのキー
	/// キーは対象が動かない限りは
	/// つけたやつを使いまわせる
	/// クリックしたら消えるとかは考えにいれてない
	/// </summary>
	protected string key;

	/// <summary>
	/// このスクリプトを管理しているオブジェクト
	/// </summary>
	protected ClickPoint target;

	/// <summary>
	/// クリック音
	/// </summary>
	protected string sound;

	/// <summary>
	/// クリック関数
	/// </summary>
	protected System.Action clickFunc;

	/// <summary>
	/// 追加でフラグを入れたいとき用
	/// </summary>
	protected string clickFlag;

	/// <summary>
	/// チャット
	/// </summary>
	protected ChatState chat;

	/// <summary>
	/// チャットリスト
	/// </summary>
	protected List<ChatState> chatList;


	public NormalAction(Hashtable parameters)
	{
		// target is required, since its name goes into key; missing optional entries simply become
		// null.
		target = (ClickPoint)parameters["target"];
		object obj = parameters["obj"];
		key = Utils.CreateFlagKey(obj, target.name);//まじこわい
		sound = (string)parameters["clickSound"];
		clickFunc = (System.Action)parameters["clickFunc"];
		clickFlag = (string)parameters["clickFlag"];
		chat = (ChatState)parameters["chat"];
		chatList = (List<ChatState>)parameters["chatList"];
	}

	/// <summary>
	/// 処理をOnClick内に記入していく
	/// overrideする時は先頭行でbase.OnClick を忘れないこと．
	/// </summary>
	public virtual void OnClick()
	{
		Debug.Log("NormalAction::OnClick()");
		if (SingletonMonoBehaviour<PlaceManager>.Instance.areaLockFlg)
		{
			return;
		}
		if (sound != null)
		{
			SingletonMonoBehaviour<SoundManager>.Instance.PlaySe(sound);
		}
		if (clickFunc != null)
		{
			clickFunc.Invoke();
		}
		//フラグ文字列はまじやばい
		//この後で各条件のフラグを　OnになるからOnの時はreturnする
		// とかゆうそういうのは各派生クラスで
		// キーをいじってちょんめ
		SingletonMonoBehaviour<MessageManager>.Instance.ShowMessageWithKey(key, false);

		// The message above appears on every click; this check makes clickFlag and the chat happen
		// only on the first unlocked click, because key is set true at the end.
		if (SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag(key))
		{
			return;
		}

		if (clickFlag != null)
		{
			SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag(clickFlag, true);
		}

		if (chatList != null)
		{
			Debug.Log("CHAT LIST IS NOT NULL");
			// chatList takes priority over chat and needs at least one entry; the int Random.Range
			// excludes its maximum.
			int randomID = Random.Range(0, chatList.Count);
			Debug.Log(randomID);
			SingletonMonoBehaviour<ChatManager>.Instance.StartChat(chatList[randomID]);
		}
		else if (chat != null)
		{
			SingletonMonoBehaviour<ChatManager>.Instance.StartChat(chat);
		}

		SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag(key, true);
	}

	/// <summary>
	/// ConfirmManagerから呼ばれる。アイテム使用時の処理
	/// </summary>
	/// <param name="info">アイテム情報</param>
	public virtual bool OnItemUse(SimpleInfo info)
	{
		bool isAsobi = SingletonMonoBehaviour<MessageManager>.Instance.AsobiText(info.id, key);
		if (!isAsobi)
		{
			SingletonMonoBehaviour<MessageManager>.Instance.ShowMessage
				(SingletonMonoBehaviour<SystemMessageManager>.Instance.GetMessageByKey("DONT_USE_ITEM_HERE", info.name), false);
		}
		return isAsobi;
	}

	/// <summary>
	/// ConfirmManagerから呼ばれる。メンバー使用時の処理
	/// </summary>
	/// <param name="info">メンバーキャラ情報</param>
	public virtual bool OnMemberUse(SimpleInfo info)
	{
		bool isAsobi = SingletonMonoBehaviour<MessageManager>.Instance.AsobiText(info.id, key);
		if (!isAsobi)
		{
			// A member with no special reply acts like an ordinary click on this target.
			OnClick();
		}
		return isAsobi;
	}

    /// <summary>
    /// Appends to the current key, so ModKey(2) on "door" gives "door_2" and a later ModKey(3)
    /// gives "door_2_3".
    /// </summary>
    public void ModKey(int num)
    {
        key = key + "_" + num;
    }
}
