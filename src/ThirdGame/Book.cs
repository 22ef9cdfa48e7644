/*
 * Defines a view type that only builds its INIT and ONVIEW flag keys in Init, after base.Init. The
 * other overrides just call the base class, and OnView logs a line first.
 */
using UnityEngine;

namespace ThirdGame
{
public class Book : KakudaiBase 
{
	//--------------------------------------------------
	public Book(){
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
