/*
 * A KakudaiBase view of a second sheet that works like ClearSheet_a. On the first click, click1
 * plays "book1" and ClickFunc1 hides the closed mob and shows the open mob. ClickFunc1 then moves
 * click1 to a plain NormalAction without that callback, so later clicks do nothing more.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

namespace SecondGame
{
	public class ClearSheet_b : KakudaiBase
	{
		//公開メンバ
		public ClickPoint click1;
		public MobSimple closeSheetMob;
		public MobSimple openSheetMob;

		//状態
		NormalAction state1_2;

		public ClearSheet_b()
		{

		}

		void ClickFunc1()
		{
			closeSheetMob.VisibleOff();
			openSheetMob.VisibleOn();
			// Switching to state1_2, which carries no clickFunc or clickSound, keeps later clicks
			// from running this swap again.
			click1.SetState(state1_2);
		}

		public override void Init()
		{
			base.Init();

			//キーの初期化
			this.keyInit = Utils.CreateFlagKey(this, "INIT");
			this.keyOnView = Utils.CreateFlagKey(this, "ONVIEW");

			//状態の初期化
            Hashtable state1_1_p = new Hashtable()
            {
                {"target", click1},
                {"obj", this},
                {"clickFunc", (System.Action)ClickFunc1},
				{"clickSound", "book1"},
            };

			Hashtable state1_2_p = new Hashtable()
			{
				{"target", click1},
				{"obj", this},
			};
			// Stored in a field before SetKey, so SetKey and the later SetState in ClickFunc1 use
			// the same action.
			state1_2 = new NormalAction(state1_2_p);

			click1.SetKey(this, new NormalAction(state1_1_p), state1_2);
			closeSheetMob.SetKey(this);
			openSheetMob.SetKey(this);
		}

		//素
		public override void InitOnlyOnce()
		{
			base.InitOnlyOnce();
		}

		//準備された素材=キー
		protected override void OnView()
		{
			Debug.Log("Kaban::OnView()");
			base.OnView();
		}

		//素
		protected override void OnViewOnlyOnce()
		{
			base.OnViewOnlyOnce();
		}
	}
}
