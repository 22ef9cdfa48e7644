/*
 * Sets up Scene2. click1 accepts scope_b, plays useChat1 and sets USE_SCOPE2_PIZZA, which Scene1's
 * Local1 tests to move its cop point to the scope_b state. The chat callback reveals click2, a
 * NormalAction with only target and owner. OnView sets a left arrow back to Scene1 at x -320.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

namespace ThirdGame_Landavan_Scene2
{
public class LocalMain : LocalBase 
{
	public ClickPoint click1;
	public ClickPoint click2;
	public MobSimple pizzaMob;
	public MobSimple freeUpMob;
	public MobSimple freeMob;
	private ChatState useChat1;

	//--------------------------------------------------
	public LocalMain(){
	}

	//--------------------------------------------------
	public void UseChatFunc1()
	{
		// Nothing else in this class shows click2, so the point appears only after the scope_b use
		// chat ends.
		click2.VisibleOn();
	}

	//--------------------------------------------------

    public override void Init()
    {
    	base.Init();
    	keyInit = Utils.CreateFlagKey(this, "INIT");
    	keyOnView = Utils.CreateFlagKey(this, "ONVIEW");
		
		useChat1 = new ChatState(this, "useChat1", new System.Action(UseChatFunc1), null, false);
		
		//ピザを見る
		Hashtable take1Args = new Hashtable();
		take1Args.Add("target", click1);
		take1Args.Add("obj", this);
		take1Args.Add("idList", new List<string>{"scope_b"});
		take1Args.Add("useChat", useChat1);
		// Scene1's Local1 reads this flag in OnView and selects its state1_3 before any coin
		// state.
		take1Args.Add("useFlag", "USE_SCOPE2_PIZZA");
		
		Hashtable take2Args = new Hashtable();
		take2Args.Add("target", click2);
		take2Args.Add("obj", this);

		click1.SetKey(this, new IClickState[]{
			new UseAction(take1Args),
		});
		click2.SetKey(this, new IClickState[]{
			new NormalAction(take2Args),
		});
		
		pizzaMob.SetKey(this);
		freeUpMob.SetKey(this);
		freeMob.SetKey(this);
    }

     public override void InitOnlyOnce()
    {
    	base.InitOnlyOnce();
    }

    //--------------------------------------------------


	protected override void OnView()
	{
		Debug.Log("LocalMain::OnView()");
		base.OnView();

		PlaceManager.Instance.SetLeftArrow(Util.ChangeAreaType.scene, null, "Scene1", null, -320f);
		PlaceManager.Instance.CheckArrowsVisible();
	}

	protected override void OnViewOnlyOnce()
	{
		base.OnViewOnlyOnce();
	}
}

}
