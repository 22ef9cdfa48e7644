/*
 * Defines a view type whose Init builds the INIT and ONVIEW flag keys after base.Init. Its other
 * overrides pass through to the base class, OnView after a log line, and its Update is empty.
 */
using UnityEngine;

namespace ThirdGame
{
public class JunkFood : KakudaiBase 
{
	//--------------------------------------------------
	public JunkFood(){
	}


	//--------------------------------------------------

    public override void Init()
    {
    	base.Init();
    	keyInit = Utils.CreateFlagKey(this, "INIT");
    	keyOnView = Utils.CreateFlagKey(this, "ONVIEW");
    }

     public override void InitOnlyOnce()
    {
    	base.InitOnlyOnce();
    }


    //--------------------------------------------------

	//--------------------------------------------------

	void Update()
	{
	}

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
