/*
 * Sets up the area that Local1's click3 leads to. area1 carries one ChangeAreaAction to the scene
 * Scene3 at x -320. Each OnView sets a return arrow to Local1 at x 0 and then checks the arrows'
 * visibility.
 */
using System.Collections;
using UnityEngine;
using System;

namespace ThirdGame_Landavan_Scene1
{
public class Local3 : LocalBase 
{
	public ClickPoint area1;
	private ChatState chat1;


	//--------------------------------------------------
	public Local3(){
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

    	chat1 = new ChatState(this, "chat1", new System.Action(ChatFunc1), null, false);

		Hashtable place1Args = new Hashtable();
		// This area change uses the scene type with a scene key, where the local-type arguments in
		// the other classes use a local key.
		place1Args.Add("type", Util.ChangeAreaType.scene);
		place1Args.Add("scene", "Scene3");
		place1Args.Add("xPos", -320f);

		area1.SetKey(this, new IClickState[]{
			new ChangeAreaAction(place1Args),
		});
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

		PlaceManager.Instance.SetReturnArrow(Util.ChangeAreaType.local, null, null, "Local1", 0f);
		PlaceManager.Instance.CheckArrowsVisible();
	}

	protected override void OnViewOnlyOnce()
	{
		base.OnViewOnlyOnce();
	}
}

}
