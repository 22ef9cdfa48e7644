/*
 * Defines a KakudaiBase subclass set up the same way as the other single-click keys: Init sets the
 * INIT and ONVIEW flag keys and hands click1 a NormalAction whose table holds click1 and this, and
 * the rest defers to the base.
 */
using UnityEngine;
using System.Collections;

namespace FifthGame
{
	/// <summary>
	/// キー
	/// 角代
	/// おりがみが取れた机
	/// </summary>
	public class Origamis : KakudaiBase
	{
		public ClickPoint click1;

		public Origamis ()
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


			click1.SetKey (this, new NormalAction (arg0));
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
