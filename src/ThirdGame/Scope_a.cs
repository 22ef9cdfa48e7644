/*
 * Sets up a view where using the lens item on click1 plays lock1 and runs UseFunction1. That
 * callback asks ItemManager to change the scope_a info to scope_b, shows lensMob, and swaps
 * textMob for textMob2. Init builds the use arguments and keys the three mobs to this view.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

namespace ThirdGame
{
public class Scope_a : KakudaiBase 
{
	public ClickPoint click1;
	public MobSimple lensMob;
	public MobSimple textMob;
	public MobSimple textMob2;

	//--------------------------------------------------
	public Scope_a(){
	}

	void UseFunction1()
	{
		// scope_b is the id that Scene1's Local1 state1_3 and Scene2's click1 accept, so this
		// change is what lets those uses match.
		ItemManager.Instance.ChangeInfo("scope_a", "scope_b");
		lensMob.VisibleOn();
		textMob.VisibleOff();
		textMob2.VisibleOn();
	}
	
	//--------------------------------------------------

    public override void Init()
    {
    	base.Init();
    	keyInit = Utils.CreateFlagKey(this, "INIT");
    	keyOnView = Utils.CreateFlagKey(this, "ONVIEW");
		
		Hashtable useArgs = new Hashtable();
		useArgs.Add("target", click1);
		useArgs.Add("obj", this);
		useArgs.Add("idList", new List<string>{"lens"});
		useArgs.Add("useFunc", new System.Action(UseFunction1));
		// useSound lock1 is the same sound name Local2's screw actions pass.
		useArgs.Add("useSound", "lock1");
		click1.SetKey(this, new IClickState[]{
			new UseAction(useArgs),
		});
		
		lensMob.SetKey(this);
		textMob.SetKey(this);
		textMob2.SetKey(this);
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
		Debug.Log("::OnView()");
		base.OnView();

	}

	protected override void OnViewOnlyOnce()
	{
		base.OnViewOnlyOnce();
	}
}

}
