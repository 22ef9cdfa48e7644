/*
 * Defines a KakudaiBase subclass whose Init only sets its INIT and ONVIEW flag keys from this
 * object, while every other override just calls the base class.
 */
using UnityEngine;

namespace FifthGame
{
	/// <summary>
	/// キー
	/// 角代
	/// </summary>
	public class Memo : KakudaiBase
	{
		public Memo ()
		{
		}

		public override void Init ()
		{
			base.Init ();
			keyInit = Utils.CreateFlagKey (this, "INIT");
			keyOnView = Utils.CreateFlagKey (this, "ONVIEW");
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
