/*
 * Counts repeated clicks on one target and fires the end effects once the count kept by
 * FlagManager reaches rendaNum. The normal NormalAction click behaviour still runs on every click.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// クリック連打クリック音
/// </summary>
public class RendaAction : NormalAction
{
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
	/// 連打回数
	/// </summary>
	protected int rendaNum;

	bool completeRenda;

	public RendaAction(Hashtable parameters) : base(parameters)
	{
		endSound = (string)parameters["endSound"];
		endFunc = (System.Action)parameters["endFunc"];
		endChat = (ChatState)parameters["endChat"];
		endFlag = (string)parameters["endFlag"];
		// rendaNum is required: unboxing a missing entry throws.
		rendaNum = (int)parameters["rendaNum"];
	}

	public override void OnClick()
	{
		/// 共通処理はオーバーライドさせて、
		base.OnClick();

		// The count still advances during an area lock, because base.OnClick's early return does
		// not stop this method. completeRenda lives only in this instance, so the end effects fire
		// once per instance.
		if (completeRenda)
		{
			return;
		}

		int renda = SingletonMonoBehaviour<FlagManager>.Instance.IncrementCounter(key + "#RendaCount");
		if (renda >= rendaNum)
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
			completeRenda = true;
		}
	}
}
