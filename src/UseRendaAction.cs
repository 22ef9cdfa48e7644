/*
 * Target that needs an accepted item or member to be used useRendaNum times. Each accepted use
 * plays the use sound and runs the callback while a FlagManager counter advances. Only the use
 * that reaches the count hides the target, passes the item or member to its manager and runs the
 * end effects. Afterwards, accepted uses still give sound and callback but return false. Rejected
 * IDs are handled as in UseAction.
 */
using UnityEngine;
using System.Collections;
using Lanvavan;

/// <summary>
/// アイテムやメンバーを指定回数使用するタイプのフラグ
/// </summary>
public class UseRendaAction : UseAction
{
	/// <summary>
	/// 終了時再生音
	/// </summary>
	protected string useEndSound;

	/// <summary>
	/// 終了時実行関数
	/// </summary>
	protected System.Action useEndFunc;

	/// <summary>
	/// 終了時に実行されるチャット
	/// </summary>
	protected ChatState useEndChat;

	/// <summary>
	/// クリック完了時に表示するフラグ
	/// </summary>
	protected string useEndFlag;

	/// <summary>
	/// 連打回数
	/// </summary>
	protected int useRendaNum;

	bool completeRenda;

	public UseRendaAction(Hashtable parameters) : base(parameters)
	{
		useEndSound = (string)parameters["useEndSound"];
		useEndFunc = (System.Action)parameters["useEndFunc"];
		useEndChat = (ChatState)parameters["useEndChat"];
		useEndFlag = (string)parameters["useEndFlag"];
		// useRendaNum is required: unboxing a missing entry throws.
		useRendaNum = (int)parameters["useRendaNum"];
	}

	/// <summary>
	/// IClickState overide.
	/// </summary>
	/// <param name="info">Identifier.</param>
	public override bool OnItemUse(SimpleInfo info)
	{
		Debug.Log("OnItemUse");
		if (checkID(info.id))
		{
			if (useSound != null)
			{
				SingletonMonoBehaviour<SoundManager>.Instance.PlaySe (useSound);
			}
			if (useFunc != null)
			{
				useFunc.Invoke ();
			}
			// The sound and callback above run even after completion; only the counting stops.
			if (completeRenda)
			{
				return false;
			}
			// Trace with useRendaNum 3 and returned counts 1, 2, 3: the first two uses only give
			// feedback, and the third calls ItemManager.Use and runs the end effects.
			int renda = SingletonMonoBehaviour<FlagManager>.Instance.IncrementCounter (key     + "#UseRendaCount");
			if ( renda >= useRendaNum )
			{
				Debug.Log("leaveTarget:: " + leaveTarget);
				if (leaveTarget == false)
				{
					target.VisibleOff();
				}
				SingletonMonoBehaviour<ItemManager>.Instance.Use(info, key);

				if ( useEndSound != null )
				{
					SingletonMonoBehaviour<SoundManager>.Instance.PlaySe(useEndSound);
				}
				if ( useEndFunc != null )
				{
					useEndFunc.Invoke();
				}
				if ( useEndChat != null )
				{
					SingletonMonoBehaviour<ChatManager>.Instance.StartChat( useEndChat );
				}
				if ( useEndFlag != null )
				{
					SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag( useEndFlag, true );
				}
				// This flag is kept only in this instance; the FlagManager counter is what
				// accumulates across uses.
				completeRenda = true;
			}
		}
		else
		{
			bool isAsobi = SingletonMonoBehaviour<MessageManager>.Instance.AsobiText( info.id, key );
			if ( !isAsobi )
			{
				SingletonMonoBehaviour<MessageManager>.Instance.ShowMessage 
					( SingletonMonoBehaviour<SystemMessageManager>.Instance.GetMessageByKey("DONT_USE_ITEM_HERE", info.name ), false);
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
		if ( checkID(info.id) ) 
		{
			if (useSound != null)
			{
				SingletonMonoBehaviour<SoundManager>.Instance.PlaySe(useSound);
			}
			if (useFunc != null)
			{
				useFunc.Invoke();
			}
			if (completeRenda)
			{
				return false;
			}
			// Member uses count under key#UseRenda, separately from key#UseRendaCount for items,
			// so mixing them does not add up.
			int renda = SingletonMonoBehaviour<FlagManager>.Instance.IncrementCounter(key + "#UseRenda");
			if (renda >= useRendaNum)
			{
				Debug.Log("leaveTarget:: " + leaveTarget);
				if (leaveTarget == false)
				{
					target.VisibleOff();
				}
				SingletonMonoBehaviour<MemberManager>.Instance.Use(info, key);

				if ( useEndSound != null )
				{
					SingletonMonoBehaviour<SoundManager>.Instance.PlaySe( useEndSound );
				}
				if ( useEndFunc != null )
				{
					useEndFunc.Invoke();
				}
				if ( useEndChat != null )
				{
					SingletonMonoBehaviour<ChatManager>.Instance.StartChat( useEndChat );
				}
				if ( useEndFlag != null )
				{
					SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag( useEndFlag, true );
				}
				completeRenda = true;
			}
		}
		else
		{
			bool isAsobi = SingletonMonoBehaviour<MessageManager>.Instance.AsobiText( info.id, key );
			if ( !isAsobi )
			{
				OnClick();
			}
			return false; 
		}
		return true;
	}
}
