/*
 * Sets up a small local whose only click point, click1, gets a plain NormalAction on Init; each
 * view points the return arrow to Main at x 0 and refreshes arrow visibility.
 */
using UnityEngine;
using System.Collections;

namespace FourthGame_Rouka_Scene3
{
	/// <summary>
	/// キー
	/// ローカル「1」
	/// </summary>
	public class Local1 : LocalBase
	{
		public ClickPoint click1;

		public Local1 ()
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

		private void Update ()
		{
		}

		protected override void OnView ()
		{
			Debug.Log ("LocalMain::OnView()");
			base.OnView ();

			SingletonMonoBehaviour<PlaceManager>.Instance.SetReturnArrow (Util.ChangeAreaType.local, null, null, "Main", 0f);
			// Run after SetReturnArrow so the new arrow is counted.
			SingletonMonoBehaviour<PlaceManager>.Instance.CheckArrowsVisible ();
		}

		protected override void OnViewOnlyOnce ()
		{
			base.OnViewOnlyOnce ();
		}
	}
}
