/*
 * Sets up a zoomed view with a single click point, click1, which gets a NormalAction holding only
 * its target and owner; the lifecycle overrides just defer to KakudaiBase.
 */
using UnityEngine;
using System.Collections;

namespace SixthGame
{
	public class Monsho : KakudaiBase
	{
		
		public ClickPoint click1;
		
		public Monsho () : base()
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
			
			click1.SetKey (this, new NormalAction (action1));
			
		}

		public override void InitOnlyOnce ()
		{
			base.InitOnlyOnce ();
		}
		
		protected override void OnView ()
		{
			base.OnView ();
		}
		
		protected override void OnViewOnlyOnce ()
		{
			base.OnViewOnlyOnce ();
		}
	}
}
