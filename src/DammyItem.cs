/*
 * Extends KakudaiBase: after the base Init it builds two flag keys from this object, tagged INIT
 * and ONVIEW; the other overrides log or call the base.
 */
using UnityEngine;
using UnityEngine.UI;


public class DammyItem : KakudaiBase 
{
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
