/*
 * Handles the close-up where the handkerchief item is used on click1. click1 starts in a UseAction
 * and also holds state1_2. On use, UseFunction1 hides yogoreMob, shows a single chat message and
 * switches click1 to state1_2, a plain NormalAction. The return arrow leads back to Local1 at x 0.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace FifthGame_Coast_Scene2
{
	/// <summary>
	/// キー
	/// ローカル「1_1」
	/// 海野場で左手タオルクリック時
	/// </summary>
	public class Local1_1 : LocalBase
	{
		public ClickPoint click1;
		public ClickPoint click2;
		public MobSimple yogoreMob;

		private NormalAction state1_2;

		public Local1_1 ()
		{
			
		}

		public void UseFunction1()
		{
			yogoreMob.VisibleOff ();
			SingletonMonoBehaviour<ChatManager>.Instance.SingleChatMessage ("HITOMI_USE_HANDKERCHIEF"); // 「あ、私の手の甲の手当！」
			// state1_2 must already be built in Init before this runs; it is the same instance
			// passed as click1's second state.
			click1.SetState(state1_2);
		}

		public override void Init ()
		{
			base.Init ();
			keyInit = Utils.CreateFlagKey (this, "INIT");
			keyOnView = Utils.CreateFlagKey (this, "ONVIEW");

			Hashtable arg0 = new Hashtable () {
				{ "target", click1 },
				{ "obj", this },
				{ "idList", new List<string>() { "handkerchief" } },
				{ "leaveTarget", true },
				{ "useFunc", new System.Action(UseFunction1) },
				{ "useFlag", "USE_HANDKERCHIEF" }
			};

			Hashtable arg1 = new Hashtable () {
				{ "target", click1 },
				{ "obj", this }
			};
			Hashtable arg2 = new Hashtable () {
				{ "target", click2 },
				{ "obj", this }
			};

			state1_2 = new NormalAction (arg1);

			// The UseAction's useFlag USE_HANDKERCHIEF is what Local1 reads to hide its own
			// yogoreMob.
			click1.SetKey (this, new UseAction (arg0), state1_2);
			click2.SetKey (this, new NormalAction (arg2));

			yogoreMob.SetKey (this);
		}

		public override void InitOnlyOnce ()
		{
			base.InitOnlyOnce ();
		}

		protected override void OnView ()
		{
			Debug.Log ("LocalMain::OnView()");
			base.OnView ();

			SingletonMonoBehaviour<PlaceManager>.Instance.SetReturnArrow (Util.ChangeAreaType.local, null, null, "Local1", 0f);

			SingletonMonoBehaviour<PlaceManager>.Instance.CheckArrowsVisible ();
		}

		protected override void OnViewOnlyOnce ()
		{
			base.OnViewOnlyOnce ();
		}
	}
}
