/*
 * Sets up a view where using the juice1 item on click1 runs UseJuiceFunc. That callback sends
 * DRINK_JUICE to ChatManager's single message and gives the bin1 item with GET_BIN. Init builds
 * the flag keys, packs click1, this view, the accepted id list and the callback into a Hashtable,
 * and registers one UseAction for click1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

namespace ThirdGame
{
public class Hitomi_School : KakudaiBase 
{
	public ClickPoint click1;

	//--------------------------------------------------
	public Hitomi_School(){
	}

	//--------------------------------------------------
	public void UseJuiceFunc()
	{
		ChatManager.Instance.SingleChatMessage("DRINK_JUICE");
		ItemManager.Instance.SetItemById("bin1", "GET_BIN");
	}

	//--------------------------------------------------

    public override void Init()
    {
    	base.Init();
    	keyInit = Utils.CreateFlagKey(this, "INIT");
    	keyOnView = Utils.CreateFlagKey(this, "ONVIEW");
		
		// The keys target, obj, idList and useFunc are the argument names UseAction is built from.
		// click1 must be assigned before Init runs, or SetKey throws on null.
		Hashtable use1Args = new Hashtable();
		use1Args.Add("target", click1);
		use1Args.Add("obj", this);
		use1Args.Add("idList", new List<string>{"juice1"});
		use1Args.Add("useFunc", new System.Action(UseJuiceFunc));
		click1.SetKey(this, new IClickState[]{
			new UseAction(use1Args),
		});
	}

     public override void InitOnlyOnce()
    {
    	base.InitOnlyOnce();
    }

    //--------------------------------------------------
    //--------------------------------------------------

	protected override void OnView()
	{
		Debug.Log("Kaban::OnView()");
		base.OnView();

	}

	protected override void OnViewOnlyOnce()
	{
		base.OnViewOnlyOnce();
	}
}

}
