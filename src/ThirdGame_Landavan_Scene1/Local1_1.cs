/*
 * Sets up the area that Local1's click2 leads to. click1 has a NormalAction with only its target
 * and owner, and click2 has a GetItemAction that gives coin together with coinMob. OnView sets a
 * return arrow to Local1 at x 0.
 */
using System.Collections;
using UnityEngine;

namespace ThirdGame_Landavan_Scene1
{
public class Local1_1 : LocalBase 
{
	public ClickPoint click1;
	public ClickPoint click2;
	public MobSimple coinMob;

	//--------------------------------------------------
	public Local1_1(){
	}


	
	//--------------------------------------------------

    public override void Init()
    {
    	base.Init();
    	keyInit = Utils.CreateFlagKey(this, "INIT");
    	keyOnView = Utils.CreateFlagKey(this, "ONVIEW");

		//タンスを見る
		Hashtable take1Args = new Hashtable();
		take1Args.Add("target", click1);
		take1Args.Add("obj", this);

		//コインを取る
		Hashtable take2Args = new Hashtable();
		take2Args.Add("target", click2);
		take2Args.Add("obj", this);
		take2Args.Add("itemID", "coin");
		// Coin is the id accepted by both of Local2's screw UseActions and by Local1's state1_2,
		// so this one point feeds both screws and the cop chat.
		take2Args.Add("mob", coinMob);
		
		click1.SetKey(this, new IClickState[]{
			new NormalAction(take1Args),
		});
		click2.SetKey(this, new IClickState[]{
			new GetItemAction(take2Args),
		});

		coinMob.SetKey(this);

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

		PlaceManager.Instance.SetReturnArrow(Util.ChangeAreaType.local, null, null, "Local1", 0f);
		PlaceManager.Instance.CheckArrowsVisible();
	}

	protected override void OnViewOnlyOnce()
	{
		base.OnViewOnlyOnce();
	}
}

}
