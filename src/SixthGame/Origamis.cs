/*
 * Sets up a zoomed view with one plain click point. On each view it reads HITOMI_SARUGUTUWA_OFF,
 * the flag Hitomi_Private sets when konauka is used on it.
 */
using UnityEngine;
using System.Collections;

namespace SixthGame
{
	public class Origamis : KakudaiBase
	{
		
		public ClickPoint click1;
		
		public Origamis () : base()
		{
		}

		public override void Init ()
		{
			base.Init ();
			
			keyInit = Utils.CreateFlagKey(this, "INIT");
			keyOnView = Utils.CreateFlagKey(this, "ONVIEW");
			
			Hashtable action1 = new Hashtable(){
				{"target", click1},
				{"obj", this},
			};
			
			// No further stages are passed to SetKey, so click1 has only this NormalAction.
			click1.SetKey (this, new NormalAction (action1));
			
		}

		public override void InitOnlyOnce ()
		{
			base.InitOnlyOnce ();
		}
		
		protected override void OnView ()
		{
			base.OnView ();
			
			if (SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag("HITOMI_SARUGUTUWA_OFF")) {
				
			} else {
				
			}
		}
		
		protected override void OnViewOnlyOnce ()
		{
			base.OnViewOnlyOnce ();
		}
	}
}
