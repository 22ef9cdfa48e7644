/*
 * Sets up two click points. click1 moves to the local view Local1_1. click2 first accepts the
 * hairpin; its callback UseFunction2 moves click2 to state2_2, a GetItemAction for minusDriver,
 * and swaps minusDriverMob for minusDriver2Mob. That second mob is also the one the GetItemAction
 * is given.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic; // List 用

namespace SixthGame_House_Scene1
{
	public class Local1 : LocalBase
	{
		// Inspectorで Xform を設定
		public ClickPoint				click1;
		public ClickPoint				click2;
		public MobSimple				minusDriverMob;
		public MobSimple				minusDriver2Mob;
		private GetItemAction state2_2;


		//--------------------------------
		// クリック関数
		public void ClickFunc()
		{
		}
		/// <summary>
		/// Runs after the hairpin is used. The state switch and the mob swap go together, so the
		/// item offered next matches the mob now shown.
		/// </summary>
		public void UseFunction2()
		{
			click2.SetState(state2_2);
			minusDriverMob.VisibleOff();
			minusDriver2Mob.VisibleOn();
		}


		//--------------------------------

		public override void Init()
		{
			base.Init();
			keyInit				= Utils.CreateFlagKey( this, FlagManager.INIT );
			keyOnView			= Utils.CreateFlagKey( this, FlagManager.ONVIEW  );

			Hashtable	h;
			h = new Hashtable(){
				{ "type", Util.ChangeAreaType.local },
				{ "local", "Local1_1"},
				{ "xPos", 0f},
			};
			Hashtable	h2;
			h2 = new Hashtable(){
				{ "target", click2},
				{ "obj", this},
				{ "idList", new List<string>{ "hairpin"}},
				{ "leaveTarget", true},
				{ "useFunc", (System.Action)UseFunction2}
			};
			Hashtable	h3;
			h3 = new Hashtable(){
				{ "target", click2},
				{ "obj", this},
				{ "itemID", "minusDriver"},
				{ "mob", minusDriver2Mob}
			};
			// Built and kept in a field before SetKey so that UseFunction2 can switch click2 to
			// this same instance, which sits second in its list.
			state2_2 = new GetItemAction(h3);
			click1.SetKey( this, new IClickState[]{
				new ChangeAreaAction(h)
			});
			click2.SetKey( this, new IClickState[]{
				new UseAction(h2),
				state2_2
			});
			minusDriverMob.SetKey( this);
			minusDriver2Mob.SetKey( this);
		}
		public override void InitOnlyOnce()
		{
			base.InitOnlyOnce();
		}
		protected override void OnView()
		{
			Debug.Log("LocalMain::OnView()");
			base.OnView();
			// The return arrow leads back to Main.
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
