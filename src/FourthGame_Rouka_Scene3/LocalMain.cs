/*
 * Sets up the main area of Scene3. click1 is a plain NormalAction, click2 gives blueOrigami with
 * origamiMob and calls the empty ChatFunc1 on click, and clickArea moves to Local1 at x 0. When
 * KEI_SENMEN_APPAIR is set, each view shows keiMob and click1 and hides clickArea. The left arrow
 * leads to Scene2 on every view.
 */
using UnityEngine;
using System.Collections;

namespace FourthGame_Rouka_Scene3
{
	/// <summary>
	/// キー
	/// ローカル「メイン」
	/// </summary>
	public class LocalMain : LocalBase
	{
		public ClickPoint click1;
		public ClickPoint click2;
		public ClickPoint clickArea;

		public MobSimple origamiMob;
		public MobSimple keiMob;

		public LocalMain ()
		{
		}

		public void ChatFunc1 ()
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

			// arg1's clickFunc wraps ChatFunc1, which does nothing.
			Hashtable arg1 = new Hashtable () {
				{ "target", click2 },
				{ "obj", this },
				{ "itemID", "blueOrigami" },
				{ "mob", origamiMob },
				{ "clickFunc", new System.Action(ChatFunc1) }
			};

			Hashtable arg2 = new Hashtable () {
				{ "type", Util.ChangeAreaType.local },
				{ "local", "Local" + 1 },
				{ "xPos", 0f }
			};


			click1.SetKey (this, new NormalAction (arg0));
			click2.SetKey (this, new GetItemAction (arg1));
			clickArea.SetKey (this, new ChangeAreaAction (arg2));


			origamiMob.SetKey (this);
			keiMob.SetKey (this);
		}

		public override void InitOnlyOnce ()
		{
			base.InitOnlyOnce ();
		}

		protected override void OnView ()
		{
			Debug.Log ("LocalMain::OnView()");
			base.OnView ();

			// 啓介が現れる
			if (SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag ("KEI_SENMEN_APPAIR")) {
				keiMob.VisibleOn ();
				click1.VisibleOn ();
				clickArea.VisibleOff ();
			}

			// 左
			SingletonMonoBehaviour<PlaceManager>.Instance.SetLeftArrow (Util.ChangeAreaType.scene, null, "Scene" + 2, null, 0f);
			SingletonMonoBehaviour<PlaceManager>.Instance.CheckArrowsVisible ();
		}

		protected override void OnViewOnlyOnce ()
		{
			base.OnViewOnlyOnce ();
		}
	}
}
