/*
 * Defines a KakudaiBase subclass that, on Init, sets its INIT and ONVIEW flag keys and gives
 * click1 a NormalAction built from a table naming click1 as target and this as owner; the other
 * overrides only call the base.
 */
using UnityEngine;
using System.Collections;

namespace FifthGame
{
	/// <summary>
	/// キー
	/// 角代
	/// 広げられた網
	/// </summary>
	public class Omori : KakudaiBase
	{
		public ClickPoint click1;

		public Omori ()
		{
		}

		public override void Init ()
		{
			base.Init ();
			keyInit = Utils.CreateFlagKey (this, "INIT");
			keyOnView = Utils.CreateFlagKey (this, "ONVIEW");

			Hashtable arg0 = new Hashtable () {
				{ "target", click1 },
				{ "obj", this }
			};


			click1.SetKey (this, new NormalAction(arg0));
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
