/*
 * Sets up area one of Scene2: click1 gets a plain NormalAction, click2 moves to local Local1_1 at
 * x 0, and yogoreMob is registered. On each view, yogoreMob is hidden if USE_HANDKERCHIEF is set,
 * the useFlag Local1_1 passes for its handkerchief use, and the return arrow points to Main at
 * 320.
 */
using UnityEngine;
using System.Collections;

namespace FifthGame_Coast_Scene2
{
	/// <summary>
	/// キー
	/// ローカル「1」
	/// 海野場（1）
	/// </summary>
	public class Local1 : LocalBase
	{
		public ClickPoint click1;
		public ClickPoint click2;

		public MobSimple yogoreMob;

		public Local1 ()
		{
		}

		public void ChatFunc1()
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

			// "Local" + "1_1" gives "Local1_1", the class handling the close-up.
			Hashtable arg1 = new Hashtable () {
				{ "type", Util.ChangeAreaType.local },
				{ "local", "Local" + "1_1" }, 
				{ "xPos", 0f }
			};

			click1.SetKey (this, new NormalAction (arg0));
			click2.SetKey (this, new ChangeAreaAction (arg1));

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
			if (SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag ("USE_HANDKERCHIEF")) {
				yogoreMob.VisibleOff ();
			}

			SingletonMonoBehaviour<PlaceManager>.Instance.SetReturnArrow (Util.ChangeAreaType.local, null, null, "Main", 320f);

			SingletonMonoBehaviour<PlaceManager>.Instance.CheckArrowsVisible ();
		}

		protected override void OnViewOnlyOnce ()
		{
			base.OnViewOnlyOnce ();
		}
	}
}
