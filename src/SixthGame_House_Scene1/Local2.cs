/*
 * Runs a two-step box door. Using minusDriver on click1 shows the driver, hides click1 and shows
 * click2. Using smallHammer on click2 then hides the driver and swaps the closed door mob for the
 * open one. That UseAction names BOX_DOOR_OPEN as its useFlag, the same flag name LocalMain of
 * this scene checks.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic; // List 用

namespace SixthGame_House_Scene1
{
	public class Local2 : LocalBase
	{
		// Inspectorで Xform を設定
		public ClickPoint				click1;
		public ClickPoint				click2;
		public MobSimple				doorMob_a;
		public MobSimple				doorMob_b;
		public MobSimple				useDriverMob;
		private UseAction state2_1;


		//--------------------------------
		// クリック関数
		public void UseFunction1()
		{
			useDriverMob.VisibleOn();

			click1.VisibleOff();
			// click2 is shown only here, so the hammer step cannot be reached before the driver
			// step.
			click2.VisibleOn();
		}
		public void UseFunction2()
		{
			// The driver mob shown in UseFunction1 is hidden again here, so only the open door
			// remains visible.
			useDriverMob.VisibleOff();
			doorMob_a.VisibleOff();
			doorMob_b.VisibleOn();
		}


		//--------------------------------

		public override void Init()
		{
			base.Init();
			keyInit				= Utils.CreateFlagKey( this, FlagManager.INIT );
			keyOnView			= Utils.CreateFlagKey( this, FlagManager.ONVIEW  );

			Hashtable	h;
			h = new Hashtable(){
				{ "target", click1},
				{ "obj", this},
				{ "idList", new List<string>{ "minusDriver"}},
				{ "leaveTarget", true},
				{ "useFunc", (System.Action)UseFunction1},
				{ "useSound", "press1"}
			};
			Hashtable	h2;
			h2 = new Hashtable(){
				{ "target", click2},
				{ "obj", this},
				{ "idList", new List<string>{ "smallHammer"}},
				{ "useFunc", (System.Action)UseFunction2},
				{ "useFlag", "BOX_DOOR_OPEN"},
				{ "useSound", "drop_door"}
			};
			state2_1 = new UseAction(h2);
			click1.SetKey( this, new IClickState[]{
				new UseAction(h)
			});
			click2.SetKey( this, new IClickState[]{
				state2_1
			});
			doorMob_a.SetKey( this);
			doorMob_b.SetKey( this);
			useDriverMob.SetKey( this);
		}
		public override void InitOnlyOnce()
		{
			base.InitOnlyOnce();
		}
		protected override void OnView()
		{
			Debug.Log("LocalMain::OnView()");
			base.OnView();
			SingletonMonoBehaviour<PlaceManager>.Instance.SetReturnArrow(Util.ChangeAreaType.local, null, null, "Main", 180);
			SingletonMonoBehaviour<PlaceManager>.Instance.CheckArrowsVisible();
		}
		protected override void OnViewOnlyOnce()
		{
			base.OnViewOnlyOnce();
			SingletonMonoBehaviour<KonaukaManager>.Instance.KonaukaReturn();
		}
	}
}
