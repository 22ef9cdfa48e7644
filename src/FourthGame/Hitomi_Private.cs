/*
 * A zoom view whose Init gives it its own INIT and ONVIEW flag keys; each other hook only defers
 * to KakudaiBase, and OnView also logs.
 */
using UnityEngine;


namespace FourthGame
{
	public class Hitomi_Private : KakudaiBase
	{
		public Hitomi_Private ()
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
			Debug.Log ("Kaban::OnView()");
			base.OnView ();
		}

		protected override void OnViewOnlyOnce ()
		{
			base.OnViewOnlyOnce ();
		}
	}
}
