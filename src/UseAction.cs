/*
 * Target that reacts when an accepted item or member is used on it. When the ID is in idList, the
 * target is hidden unless leaveTarget is set, and the item or member is handed to its manager with
 * key. The use sound, callback, flag and chat follow. This repeats on every accepted use, since no
 * flag guards it. Other IDs go to the special-reply check, then to a refusal message for items or
 * an ordinary click for members.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Lanvavan;

/// <summary>
/// アイテムを使用するタイプのフラグ
/// </summary>
public class UseAction : NormalAction
{
	/// <summary>
	/// アイテム使用ＳＥ
	/// </summary>
	protected string useSound;

	/// <summary>
	/// アイテム使用関数
	/// </summary>
	protected System.Action useFunc;

	/// <summary>
	/// アイテム使用完了時チャット
	/// </summary>
	protected ChatState useChat;

	/// <summary>
	/// 使えるアイテムID
	/// </summary>
	protected List<string> useIdList;

	/// <summary>
	/// 追加条項
	/// </summary>
	protected string useFlag;

	/// <summary>
	/// 使用後も対象を残す
	/// </summary>
	protected bool leaveTarget;

	public UseAction(Hashtable parameters) : base(parameters)
	{
		useSound = (string)parameters["useSound"];
		useFunc = (System.Action)parameters["useFunc"];
		useChat = (ChatState)parameters["useChat"];
		// Read from "idList"; checkID scans it, so the list must be supplied.
		useIdList = (List<string>)parameters["idList"];
		useFlag = (string)parameters["useFlag"];
		// A missing or non-bool leaveTarget counts as false.
		leaveTarget = parameters["leaveTarget"] as bool? ?? false;
    }

	/// <summary>
	/// IClickState overide.
	/// </summary>
	/// <param name="info">Identifier.</param>
	public override bool OnItemUse(SimpleInfo info)
	{
		Debug.Log("OnItemUse " + info.id);
		// Only accepted IDs return true; every other path returns false, even when a special reply
		// was shown.
		if (checkID(info.id))
		{
			Debug.Log("leaveTarget:: " + leaveTarget);
			if (leaveTarget == false)
			{
				target.VisibleOff();
			}
			SingletonMonoBehaviour<ItemManager>.Instance.Use(info, key);

			if (useSound != null)
			{
				SingletonMonoBehaviour<SoundManager>.Instance.PlaySe(useSound);
			}
			if (useFunc != null)
			{
				useFunc.Invoke();
			}

			if (useFlag != null)
			{
				SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag(useFlag, true);
			}
			if (useChat != null)
			{
				SingletonMonoBehaviour<ChatManager>.Instance.StartChat(useChat);
			}
		}
		else
		{
			bool isAsobi = SingletonMonoBehaviour<MessageManager>.Instance.AsobiText(info.id, key);
			if (!isAsobi)
			{
				SingletonMonoBehaviour<MessageManager>.Instance.ShowMessage
					(SingletonMonoBehaviour<SystemMessageManager>.Instance.GetMessageByKey("DONT_USE_ITEM_HERE", info.name), false);
			}

			return false;
		}
		return true;
	}

	/// <summary>
	/// IClickState overide.
	/// </summary>
	/// <param name="info">Identifier.</param>
	public override bool OnMemberUse(SimpleInfo info)
	{
		Debug.Log("OnMemberUse");
		if (checkID(info.id))
		{
			if (leaveTarget == false)
			{
				target.VisibleOff();
			}
			SingletonMonoBehaviour<MemberManager>.Instance.Use(info, key);

			if (useSound != null)
			{
				SingletonMonoBehaviour<SoundManager>.Instance.PlaySe(useSound);
			}
			if (useFunc != null)
			{
				useFunc.Invoke();
			}
			if (useFlag != null)
			{
				SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag(useFlag, true);
			}

			if (useChat != null)
			{
				SingletonMonoBehaviour<ChatManager>.Instance.StartChat(useChat);
			}
		}
		else
		{
			bool isAsobi = SingletonMonoBehaviour<MessageManager>.Instance.AsobiText(info.id, key);
			if (!isAsobi)
			{
				// This is NormalAction.OnClick, since this class does not override it.
				OnClick();
			}
			return false;
		}
		return true;
	}

	/// <summary>
	/// 確認用
	/// </summary>
	protected bool checkID(string id)
	{
		// A linear scan with string equality, so duplicates in the list are harmless.
		foreach (string s in useIdList)
		{
			if (id == s)
			{
				return true;
			}
		}
		return false;
	}
}
