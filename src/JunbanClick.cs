/*
 * Click handlers for an order puzzle: each click reports its jcID to a shared observer, which
 * decides when the right sequence is complete. JunbanClickAction first runs the full NormalAction
 * click; the WithoutKey variant only reports the ID and ignores item and member use.
 */
using UnityEngine;
using System.Collections;
using Lanvavan;

public class JunbanClickAction : NormalAction
{
	/// <summary>
	/// JUNBAN_CLICKのObserverへ識別IDを登録する
	/// </summary>
	protected string jcID;

	/// <summary>
	/// Junbanを監視して、正解か否かを判定するObserver
	/// </summary>
	protected JunbanObserver observer;

	bool complete;

	public JunbanClickAction(Hashtable parameters) : base(parameters)
	{
		jcID = (string)parameters["jcID"];
		observer = (JunbanObserver)parameters["observer"];
	}

	/// <summary>
	/// The ID is enqueued even when base.OnClick returned early under an area lock, since that
	/// return only leaves the base method.
	/// </summary>
	public override void OnClick()
	{
		/// 共通処理はオーバーライドさせて、
		base.OnClick();
		/// 識別IDを登録する
		observer.Enqueue(jcID);
	}
}

/// <summary>
/// ジュンバン：盤上で瓦礫を正解順にクリックする
/// </summary>
public class JunbanClickActionWithoutKey : IClickState
{
	/// <summary>
	/// JUNBAN_CLICKのObserverへ識別IDを登録する
	/// </summary>
	protected string jcID;

	/// <summary>
	/// Junbanを監視して、正解か否かを判定するObserver
	/// </summary>
	protected JunbanObserverWithoutKey observer;

	bool complete;

	public JunbanClickActionWithoutKey(Hashtable parameters)
	{
		jcID = (string)parameters["jcID"];
		observer = (JunbanObserverWithoutKey)parameters["observer"];
	}

	public void OnClick()
	{
		/// 共通処理をしないので１行で済んでます
		/// 識別IDを登録する
		observer.Enqueue(jcID);
	}

	public bool OnItemUse(SimpleInfo info)
	{
		return false;
	}

	public bool OnMemberUse(SimpleInfo info)
	{
		return false;
	}

	public void ModKey(int num) {}



}
