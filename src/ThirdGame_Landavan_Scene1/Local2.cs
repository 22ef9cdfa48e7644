/*
 * Sets up a lock built from two screws and a lid. click1 and click2 each accept coin, play lock1,
 * set USE_COIN_UPPER or USE_COIN_LOWER, and run a callback that plays useCoin on their screw mob.
 * Whichever screw is done second reveals click3. Its NormalAction hides futaMob and moves click3
 * to a GetItemAction that gives scope_a with scopeBodyMob and sets GET_SCOPE. OnView sets a return
 * arrow to Main at x 320.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

namespace ThirdGame_Landavan_Scene1
{
public class Local2 : LocalBase 
{
	public ClickPoint click1;
	public ClickPoint click2;
	public ClickPoint click3;
	public MobSimple futaMob;
	public MobAnimeUI nejiUpperMob;
	public MobAnimeUI nejiLowerMob;
	public MobSimple scopeBodyMob;
	private ChatState chat1;
	private GetItemAction state3_2;

	//--------------------------------------------------
	public Local2(){
	}

	//--------------------------------------------------
	public void func()
	{

		Debug.Log(" LocalMain::func ");
	}

	public void UseFunction1(){
		Debug.Log("UseFunction1");
		nejiUpperMob.SetState(0, "useCoin", false, true, false);
		// Only the other screw's flag is checked. If the upper screw is used first, USE_COIN_LOWER
		// is false and nothing shows. When the lower screw follows, UseFunction2 finds
		// USE_COIN_UPPER set and shows click3.
		if(FlagManager.Instance.GetSmallFlag("USE_COIN_LOWER")){
			click3.VisibleOn();
		}
	}
	public void UseFunction2(){
		Debug.Log("UseFunction2");
		nejiLowerMob.SetState(0, "useCoin", false, true, false);
		if(FlagManager.Instance.GetSmallFlag("USE_COIN_UPPER")){
			click3.VisibleOn();
		}
	}
	public void ClickFunc3(){
		Debug.Log("ClickFunc3");
		futaMob.VisibleOff();
		// After this, the next click on the same point reaches state3_2 and gets the scope.
		// LocalMain hides its own futaMob from the FUTA_PICKUP clickFlag.
		click3.SetState(state3_2);
	}
	
	//--------------------------------------------------

    public override void Init()
    {
    	base.Init();
    	keyInit = Utils.CreateFlagKey(this, "INIT");
    	keyOnView = Utils.CreateFlagKey(this, "ONVIEW");
		
		//ネジ_上からコインを使う
		chat1 = new ChatState(this, "chat1", null, null, false);
		Hashtable useArgs1 = new Hashtable();
		useArgs1.Add("target", click1);
		useArgs1.Add("obj", this);
		useArgs1.Add("idList", new List<string>{"coin"});
		useArgs1.Add("useFunc", new System.Action(UseFunction1));
		useArgs1.Add("useFlag", "USE_COIN_UPPER");
		useArgs1.Add("useSound", "lock1");

		//ネジ_下からコインを使う
		Hashtable useArgs2 = new Hashtable();
		useArgs2.Add("target", click2);
		useArgs2.Add("obj", this);
		useArgs2.Add("idList", new List<string>{"coin"});
		useArgs2.Add("useFunc", new System.Action(UseFunction2));
		useArgs2.Add("useFlag", "USE_COIN_LOWER");
		useArgs2.Add("useSound", "lock1");

		//ふた_調べる
		Hashtable click3Args = new Hashtable();
		click3Args.Add("target", click3);
		click3Args.Add("obj", this);
		click3Args.Add("clickFunc", new System.Action(ClickFunc3));
		click3Args.Add("clickSound", "press1");
		click3Args.Add("clickFlag", "FUTA_PICKUP");

		//スコープを手に入れる
		Hashtable click3Args2 = new Hashtable();
		click3Args2.Add("target", click3);
		click3Args2.Add("obj", this);
		click3Args2.Add("itemID", "scope_a");
		click3Args2.Add("mob", scopeBodyMob);
		// LocalMain's OnView reads GET_SCOPE to hide scopeMob.
		click3Args2.Add("clickFlag", "GET_SCOPE");

		// Kept in a field so ClickFunc3 can switch click3 to this same instance.
		state3_2 =  new GetItemAction(click3Args2);

		click1.SetKey(this, new IClickState[]{
			new UseAction(useArgs1),
		});
		click2.SetKey(this, new IClickState[]{
			new UseAction(useArgs2),
		});
		click3.SetKey(this, new IClickState[]{
			new NormalAction(click3Args),
			state3_2,
		});

		futaMob.SetKey(this);
		// The MobAnimeUI screws take a second SetKey argument, and it is null here.
		nejiUpperMob.SetKey(this, null);
		nejiLowerMob.SetKey(this, null);
		scopeBodyMob.SetKey(this);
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

		PlaceManager.Instance.SetReturnArrow(Util.ChangeAreaType.local, null, null, "Main", 320f);
		PlaceManager.Instance.CheckArrowsVisible();
	}

	protected override void OnViewOnlyOnce()
	{
		base.OnViewOnlyOnce();
	}
}

}
