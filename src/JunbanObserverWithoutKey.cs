/*
 * Runs the same sliding-window order check as JunbanObserver, but its only end effect is endFunc
 * and it keeps no completion flag.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// ClickState系のクリック情報の順番を監視し、
/// 指定の順番がきたら終了処理を行う。
/// </summary>
public class JunbanObserverWithoutKey
{
	/// <summary>
	/// 終了時実行関数
	/// </summary>
	protected System.Action endFunc;

	/// <summary>
	/// 正解の順番を指定する
	/// </summary>
	protected List<string> idList;

	/// <summary>
	/// クリック順を記録する場所
	/// </summary>
	private FixedSizeQueue<string> answer;

	public JunbanObserverWithoutKey(Hashtable parameters)
	{
		endFunc = (System.Action)parameters["endFunc"];

		idList = (List<string>)parameters["idList"];

		// idList must be supplied; its count sets the window size.
		answer = new FixedSizeQueue<string>(idList.Count);
	}

	public void Clear()
	{
		answer.Clear();
	}

	public void Enqueue(string arg)
	{
		Debug.Log(" >>>> " + arg);
		answer.Enqueue(arg);

		// With no flag, endFunc runs again whenever the last N clicks match once more; with idList
		// A,A, clicks A,A,A run it twice.
		if (CheckAnswer())
		{
			if (endFunc != null)
			{
				endFunc.Invoke();
			}
		}
	}

	private bool CheckAnswer()
	{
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
