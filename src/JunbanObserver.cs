/*
 * Watches the order of clicks reported by JunbanClickAction and fires the end effects once the
 * latest clicks match idList. Clicks go into a FixedSizeQueue sized to idList, so it holds only
 * the most recent N IDs and a wrong click needs no reset. After a match, the completion flag under
 * joKey makes later clicks do nothing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// JUNBAN_CLICK系のクリック情報の順番を監視し、
/// 指定の順番がきたら終了処理を行う。
/// </summary>
public class JunbanObserver
{
	/// <summary>
	/// 完了判定で使用
	/// </summary>
	protected string joKey;

	/// <summary>
	/// 終了時再生音
	/// </summary>
	protected string endSound;

	/// <summary>
	/// 終了時実行関数
	/// </summary>
	protected System.Action endFunc;

	/// <summary>
	/// 終了時に実行されるチャット
	/// </summary>
	protected ChatState endChat;

	/// <summary>
	/// クリック完了時に表示するフラグ
	/// </summary>
	protected string endFlag;

	/// <summary>
	/// 正解の順番を指定する
	/// </summary>
	protected List<string> idList;

	/// <summary>
	/// クリック順を記録する場所
	/// </summary>
	private FixedSizeQueue<string> answer;

	public JunbanObserver(Hashtable parameters)
	{
		string keyName = (string)parameters["keyName"];
		object obj = parameters["obj"];
		joKey = Utils.CreateFlagKey(obj, keyName);
		endSound = (string)parameters["endSound"];
		endFunc = (System.Action)parameters["endFunc"];
		endChat = (ChatState)parameters["endChat"];
		endFlag = (string)parameters["endFlag"];
		idList = (List<string>)parameters["idList"];
		// idList is required here; its count fixes how many recent clicks are kept.
		answer = new FixedSizeQueue<string>(idList.Count);
	}

	public void Clear()
	{
		answer.Clear();
	}

	public void Enqueue(string arg)
	{

		if (SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag(joKey))
		{
			return;
		}

		// With idList A,B,C, clicks A,X,A,B,C leave A,B,C in the queue, which matches.
		answer.Enqueue(arg);

		if (CheckAnswer())
		{
			if (endSound != null)
			{
				SingletonMonoBehaviour<SoundManager>.Instance.PlaySe(endSound);
			}
			if (endFunc != null)
			{
				endFunc.Invoke();
			}
			if (endChat != null)
			{
				SingletonMonoBehaviour<ChatManager>.Instance.StartChat(endChat);
			}
			if (endFlag != null)
			{
				SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag(endFlag, true);
			}
			SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag(joKey, true);
		}
	}

	private bool CheckAnswer()
	{
		// GetArray lists the oldest kept click first, so index i is compared with the i-th
		// expected ID.
		string[] clicks = answer.GetArray();
		if (clicks.Length != idList.Count)
		{
			return false;
		}
		for (int i = 0; i < idList.Count; i++)
		{
			if (!clicks[i].Equals(idList[i]))
			{
				return false;
			}
		}
		return true;
	}

}
