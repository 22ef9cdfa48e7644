/*
 * Puzzle in which items from idList must be used on one target in exact order. Each accepted use
 * is recorded as a true or false flag under key#position, while a FlagManager counter under key
 * tracks the position. When the counter reaches the list length, all position flags decide success
 * or failure. The counter and flags are then reset so the player can try again. Items not in
 * idList never touch the counter.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Lanvavan;

/// <summary>
/// 正解順にアイテム使用して、完了したら
/// ON/OFFをするタイプのフラグ
/// </summary>
public class StreamUseItemAction : NormalAction
{
	/// <summary>
	/// アイテム使用ＳＥ
	/// </summary>
	protected string useSound;

	/// <summary>
	/// 判定中使用関数
	/// </summary>
	protected System.Action<string> midStreamFunc;

	/// <summary>
	/// 判定失敗関数
	/// </summary>
	protected System.Action failedFunc;

	/// <summary>
	/// 判定成功関数
	/// </summary>
	protected System.Action correctFunc;

	/// <summary>
	/// 正しいアイテムの使い方の終了時に実行されるチャット
	/// </summary>
	protected ChatState correctChat;

	/// <summary>
	/// アイテム識別IDのリスト
	/// </summary>
	protected List<string> idList;

	/// <summary>
	/// アイテム使用正解完了時にON
	/// </summary>
	protected string correctFlag;

	/// <summary>
	/// Built on the first item use from key as it then stands, so a later ModKey does not rename
	/// these flags.
	/// </summary>
	protected List<string> answerResultKeys = new List<string>();

	bool completeStream;
	bool resultStream;
	bool answerResultKeysCreated = false;

	public StreamUseItemAction(Hashtable parameters) : base(parameters)
	{
		useSound = (string)parameters["useSound"];
		midStreamFunc = (System.Action<string>)parameters["stFunc"];
		failedFunc = (System.Action)parameters["faFunc"];
		correctFunc = (System.Action)parameters["coFunc"];
		correctChat = (ChatState)parameters["coChat"];
		idList = (List<string>)parameters["idList"];
		correctFlag = (string)parameters["coFlag"];
	}

	private void CreateAnswerResultKey()
	{
		Debug.Log("<color=red>CreateAnswerResultKey</color>");
		if (answerResultKeysCreated)
		{
			return;
		}
		for (int i = 0; i < idList.Count; i++)
		{
			string key_number = key+"#"+i;
			answerResultKeys.Add(key_number);
		}
		answerResultKeysCreated = true;
	}

	private void ClearAnswerResult()
	{
		foreach (string s in answerResultKeys)
		{

			SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag(s, false);

		}
	}

	public override bool OnItemUse(SimpleInfo info)
	{
		CreateAnswerResultKey();
		// checkID only tests membership, so any listed item is accepted at any position and judged
		// later by CheckCorrect.
		if (checkID(info.id))
		{
			SingletonMonoBehaviour<ItemManager>.Instance.Use(info, key);

			if (useSound != null)
			{
				SingletonMonoBehaviour<SoundManager>.Instance.PlaySe(useSound);
			}

			CheckCorrect(info.id);

			if (completeStream)
			{
				if (resultStream)
				{
					target.VisibleOff();
					if (correctFunc != null)
					{
						correctFunc.Invoke();
					}
					if (correctFlag != null)
					{
						SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag(correctFlag, true);
					}
					if (correctChat != null)
					{
						SingletonMonoBehaviour<ChatManager>.Instance.StartChat(correctChat);
					}
				}
				else
				{
					if (failedFunc != null)
					{
						failedFunc.Invoke();
					}
				}
				completeStream = false;
				// Because the reset comes only after a finished stream, a wrong item mid-stream
				// shows up as failure only at the end.
				SingletonMonoBehaviour<FlagManager>.Instance.ResetCounter(key);
				ClearAnswerResult();
			}
			else
			{
				if (midStreamFunc != null)
				{
					midStreamFunc.Invoke(info.id);
				}
			}

		}
		else
		{
			// Unlisted items go through the same special-reply-or-refusal path as
			// NormalAction.OnItemUse but always return false.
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

	private void CheckCorrect(string id)
	{
		Debug.Log("<color=red>CheckCorrect id ¥ </color>" + id);

		// Trace with idList a,b,c: uses b,b,c set key#0 false, key#1 true and key#2 true. The
		// counter then equals 3, so the loop below finds key#0 false and resultStream ends false.
		int num = SingletonMonoBehaviour<FlagManager>.Instance.GetCounter(key);
		string key_number = key+"#"+num;
		Debug.Log(key_number);

		string correctId = idList[num];
		Debug.Log("<color=red>correctId :: </color>" + correctId);
		if (id == correctId)
		{
			Debug.Log("<color=red>せいかい </color>");

			SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag(key_number, true);
		}
		else
		{
			Debug.Log("<color=red>ふせいかい </color>");
			SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag(key_number, false);
		}
		SingletonMonoBehaviour<FlagManager>.Instance.IncrementCounter(key);
		if (SingletonMonoBehaviour<FlagManager>.Instance.GetCounter(key) == idList.Count)
		{
			Debug.Log("<color=red>最後まで来た</color>");
			completeStream = true;
			// resultStream starts true, and any false position flag clears it.
			resultStream = true;
			foreach (string s in answerResultKeys)
			{
				Debug.Log("<color=red>" + s +"</color>");
				Debug.Log("<color=red>" + SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag(s)+"</color>");
				if (!SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag(s))
				{
					resultStream = false;
					break;
				}
			}
			return;
		}

	}

	/// <summary>
	/// 確認用
	/// </summary>
	protected bool checkID(string id)
	{
		foreach (string s in idList)
		{
			if (id == s)
			{
				return true;
			}
		}
		return false;
	}
}
