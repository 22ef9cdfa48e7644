/*
 * Scene object for hitomi_school with no click points. Init calls the base and then builds the
 * INIT and ONVIEW flag keys, and the remaining overrides only call through to the base.
 */
using Util;
using UnityEngine;

namespace FirstGame
{
    public class Hitomi_School : KakudaiBase {

        public Hitomi_School() {}
        
        override public void Init()
        {
            base.Init();
            
            keyInit   = Utils.CreateFlagKey(this, "INIT");
            keyOnView = Utils.CreateFlagKey(this, "ONVIEW");
        }

        override public void InitOnlyOnce()
        {
            base.InitOnlyOnce();
        }
        
        override protected void OnView()
        {
            Debug.Log("hitomi_school::OnView()");
            base.OnView();
            
        }
        override protected void OnViewOnlyOnce()
        {
            base.OnViewOnlyOnce();
        }
    }
}
