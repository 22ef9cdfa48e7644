/*
 * Gives click1 three click states. A chat with the cop sets CHAT_WITH_COP, using coin plays
 * useChat1, and using scope_b plays useChat2 and sets USE_SCOPE2_COP. ChatFunc1 and OnView move
 * click1 between these states from small flags. click2 leads to Local1_1 and click3 to Local3.
 * UseChat2Func hides click2 and shows click3. OnView also sets a return arrow to Main.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

namespace ThirdGame_Landavan_Scene1
{
public class Local1 : LocalBase 
{
	public ClickPoint click1;
	public ClickPoint click2;
	public ClickPoint click3;
	public MobSimple copMob;
	public MobSimple rumiMob;
	public MobSimple kinshiMob;
	private ChatState chat1;
	private ChatState useChat1;
	private ChatState useChat2;
	private UseAction state1_2;
	private UseAction state1_3;
	private ChangeAreaAction state2_2;

	//--------------------------------------------------
	public Local1(){
	}

	//--------------------------------------------------
	public void func()
	{

		Debug.Log(" LocalMain::func ");
	}

	void ChatFunc1()
	{
		// Runs when chat1 finishes. It moves click1 to the coin state only when both screw flags,
		// which Local2 passes as useFlag, are already set. Chatting before both coin uses leaves
		// click1 in its chat state, and OnView promotes it later.
		if(FlagManager.Instance.GetSmallFlag("USE_COIN_LOWER") 
		&& FlagManager.Instance.GetSmallFlag("USE_COIN_UPPER")){
			click1.SetState(state1_2);
		}
	}

	void UseChat1Func()
	{
		// Runs after the coin use chat and gives the lens, the id Scope_a's click1 accepts.
		ItemManager.Instance.SetItemById("lens", "GET_LENS1");
	}

	void UseChat2Func()
	{
		// Swaps the area point to Local1_1 for the one to Local3.
		click2.VisibleOff();
		click3.VisibleOn();
	}
	
	//--------------------------------------------------

    public override void Init()
    {
    	base.Init();
    	keyInit = Utils.CreateFlagKey(this, "INIT");
    	keyOnView = Utils.CreateFlagKey(this, "ONVIEW");

		chat1 = new ChatState(this, "chat1", new System.Action(ChatFunc1), null, false);
		useChat1 = new ChatState(this, "useChat1", new System.Action(UseChat1Func), null, false);
		useChat2 = new ChatState(this, "useChat2", new System.Action(UseChat2Func), null, false);
		

		//コーちゃんを見る
		Hashtable take1Args = new Hashtable();
		take1Args.Add("target", click1);
		take1Args.Add("obj", this);
		take1Args.Add("chat", chat1);
		// CHAT_WITH_COP is tested by this class's OnView and by LocalMain's OnView, which adds the
		// right arrow to Scene2.
		take1Args.Add("clickFlag", "CHAT_WITH_COP");

		Hashtable change1Args = new Hashtable();
		change1Args.Add("target", click1);
		change1Args.Add("obj", this);
		change1Args.Add("useChat", useChat1);
		change1Args.Add("idList", new List<string>{"coin"});
		change1Args.Add("leaveTarget", true);

		Hashtable change2Args = new Hashtable();
		change2Args.Add("target", click1);
		change2Args.Add("obj", this);
		change2Args.Add("useChat", useChat2);
		change2Args.Add("idList", new List<string>{"scope_b"});
		// LocalMain's OnView hides copMob and kanbanMob once USE_SCOPE2_COP is set.
		change2Args.Add("useFlag", "USE_SCOPE2_COP");

		//下層へ
		Hashtable placeArgs = new Hashtable();
		placeArgs.Add("type", Util.ChangeAreaType.local);
		placeArgs.Add("local", "Local1_1");
		placeArgs.Add("xPos", 0f);
		
		//後ろから非常階段
		Hashtable placeArgs2 = new Hashtable();
		placeArgs2.Add("type", Util.ChangeAreaType.local);
		placeArgs2.Add("local", "Local3");
		placeArgs2.Add("xPos", 0f);

		// These three actions are kept in fields because SetState switches to them by reference.
		// The same instances go into the SetKey arrays.
		state1_2 = new UseAction(change1Args);
		state1_3 = new UseAction(change2Args);
		state2_2 = new ChangeAreaAction(placeArgs2);

		click1.SetKey(this, new IClickState[]{
			new NormalAction(take1Args),
			state1_2,
			state1_3,
		});

		click2.SetKey(this, new IClickState[]{
			new ChangeAreaAction(placeArgs),
		});

		click3.SetKey(this, new IClickState[]{
			state2_2,
		});

		copMob.SetKey(this);
		rumiMob.SetKey(this);
		kinshiMob.SetKey(this);
    }

     public override void InitOnlyOnce()
    {
    	base.InitOnlyOnce();
    }

    //--------------------------------------------------

	void Update()
	{
	}

	protected override void OnView()
	{
		Debug.Log("LocalMain::OnView()");
		base.OnView();

		// The branch order gives the scope_b state priority. For example, if USE_SCOPE2_PIZZA and
		// all three coin and chat flags are true, click1 ends in state1_3. If no branch matches,
		// the state is left as it is.
		if(FlagManager.Instance.GetSmallFlag("USE_SCOPE2_PIZZA")){
			click1.SetState(state1_3);
		}
		else if(FlagManager.Instance.GetSmallFlag("USE_COIN_LOWER") 
			&& FlagManager.Instance.GetSmallFlag("USE_COIN_UPPER") 
			&& FlagManager.Instance.GetSmallFlag("CHAT_WITH_COP")){
			click1.SetState(state1_2);
		}

		// The arrow is set on every view, and CheckArrowsVisible runs after it.
		PlaceManager.Instance.SetReturnArrow(Util.ChangeAreaType.local, null, null, "Main", 320f);
		PlaceManager.Instance.CheckArrowsVisible();
	}

	protected override void OnViewOnlyOnce()
	{
		base.OnViewOnlyOnce();
	}
}

}
