/*
 * Sets up the hub of Scene1. click2 leads to Local2, click3 to Local1, and click1 has a plain
 * NormalAction. InitOnlyOnce adds hitomi_school as a member and the kaban item without a message,
 * and OnViewOnlyOnce starts chat1. On each OnView, flags set in Local1 and Local2 hide the cop,
 * sign, lid and scope mobs or add the right arrow to Scene2.
 */
using System.Collections;
using UnityEngine;
using System;

namespace ThirdGame_Landavan_Scene1
{
public class LocalMain : LocalBase 
{
	public ClickPoint click1;
	public ClickPoint click2;
	public ClickPoint click3;
	public MobSimple copMob;
	public MobSimple kanbanMob;
	public MobSimple futaMob;
	public MobSimple scopeMob;
	private ChatState chat1;

	//--------------------------------------------------
	public LocalMain(){
	}


	//--------------------------------------------------
	public void ChatFunc1()
	{

	}

	
	//--------------------------------------------------

    public override void Init()
    {
    	base.Init();
    	keyInit = Utils.CreateFlagKey(this, "INIT");
    	keyOnView = Utils.CreateFlagKey(this, "ONVIEW");

		Hashtable take1Args = new Hashtable();
		take1Args.Add("target", click1);
		take1Args.Add("obj", this);

		Hashtable place1Args = new Hashtable();
		place1Args.Add("type", Util.ChangeAreaType.local);
		place1Args.Add("local", "Local2");
		place1Args.Add("xPos", 0f);
		
		Hashtable place2Args = new Hashtable();
		place2Args.Add("type", Util.ChangeAreaType.local);
		place2Args.Add("local", "Local1");
		place2Args.Add("xPos", 0f);

		chat1 = new ChatState(this, "chat1", new System.Action(ChatFunc1), null, false);

		click1.SetKey(this, new IClickState[]{
			new NormalAction(take1Args),
		});
		click2.SetKey(this, new IClickState[]{
			new ChangeAreaAction(place1Args),
		});
		click3.SetKey(this, new IClickState[]{
			new ChangeAreaAction(place2Args),
		});


		copMob.SetKey(this);
		futaMob.SetKey(this);
		kanbanMob.SetKey(this);
		scopeMob.SetKey(this);
    }

     public override void InitOnlyOnce()
    {
    	base.InitOnlyOnce();
    	
    	// The member and starting item are granted from InitOnlyOnce, after the base call, not
    	// from Init.
    	MemberManager.Instance.SetMemberByID("hitomi_school", string.Empty, true);
    	ItemManager.Instance.SetItemByIdWithNoMessage("kaban", true);
    }

    //--------------------------------------------------


	protected override void OnView()
	{
		Debug.Log("LocalMain::OnView()");

		base.OnView();

		// The cop branch takes priority. If USE_SCOPE2_COP and CHAT_WITH_COP are both true, copMob
		// and kanbanMob are hidden and no right arrow to Scene2 is set from here.
		if(FlagManager.Instance.GetSmallFlag("USE_SCOPE2_COP")){
			copMob.VisibleOff();
			kanbanMob.VisibleOff();
		}
		else if(FlagManager.Instance.GetSmallFlag("CHAT_WITH_COP")){
			PlaceManager.Instance.SetRightArrow(Util.ChangeAreaType.scene, null, "Scene2", null, 0f);
		}

		// These checks are independent of the cop branch and of each other. Local2 sets
		// FUTA_PICKUP and GET_SCOPE.
		if(FlagManager.Instance.GetSmallFlag("FUTA_PICKUP")){
			futaMob.VisibleOff();
		}
		if(FlagManager.Instance.GetSmallFlag("GET_SCOPE")){
			scopeMob.VisibleOff();
		}
		// This runs after any arrow change above, so the check sees the right arrow when it was
		// set.
		PlaceManager.Instance.CheckArrowsVisible();
	}

	protected override void OnViewOnlyOnce()
	{
		base.OnViewOnlyOnce();

		ChatManager.Instance.StartChat(chat1);
	}

}

}
