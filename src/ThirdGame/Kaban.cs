/*
 * Sets up a view where click1 carries one GetItemAction that gives bin_b and calls ClickFunc1.
 * Init also keys both mobs to this view, so ClickFunc1 can hide kabanCloseMob and click1 and show
 * kabanOpenMob in their place.
 */
using System.Collections;
using UnityEngine;
using System;

namespace ThirdGame
{
public class Kaban : KakudaiBase 
{
	public MobSimple kabanCloseMob;
	public MobSimple kabanOpenMob;
	public ClickPoint click1;

	//--------------------------------------------------
	public Kaban(){
	}

	//--------------------------------------------------
	public void ClickFunc1()
	{
		kabanCloseMob.VisibleOff();
		kabanOpenMob.VisibleOn();
		// Hiding click1 as well takes the item point out of the view once kabanOpenMob is shown.
		click1.VisibleOff();
	}
	//--------------------------------------------------

    public override void Init()
    {
    	base.Init();
    	keyInit = Utils.CreateFlagKey(this, "INIT");
    	keyOnView = Utils.CreateFlagKey(this, "ONVIEW");

		// clickFunc is how the item action reaches ClickFunc1. itemID names the single item it
		// hands out.
		Hashtable take1Args = new Hashtable();
		take1Args.Add("target", click1);
		take1Args.Add("obj", this);
		take1Args.Add("itemID", "bin_b");
		take1Args.Add("clickFunc", new System.Action(ClickFunc1));
		click1.SetKey(this, new IClickState[]{
			new GetItemAction(take1Args),
		});

		kabanCloseMob.SetKey(this);
		kabanOpenMob.SetKey(this);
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
