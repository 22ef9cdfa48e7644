/*
 * Defines a view type with no clickable points or mobs of its own. Init creates the INIT and
 * ONVIEW flag keys after base.Init, and the remaining overrides only call the base class, OnView
 * after logging.
 */
using UnityEngine;

namespace ThirdGame
{
public class KeyBookCase : KakudaiBase 
{
	//--------------------------------------------------
	public KeyBookCase(){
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
