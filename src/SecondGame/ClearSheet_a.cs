/*
 * A KakudaiBase view of a sheet. On the first click, click1 plays the "book1" sound and ClickFunc1
 * runs. ClickFunc1 hides the closed-sheet mob, shows the open-sheet mob and switches click1 to a
 * second NormalAction with no callback or sound, so the swap is not repeated.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

namespace SecondGame
{
	public class ClearSheet_a : KakudaiBase
	{
		//公開メンバ
		public ClickPoint click1;
		public MobSimple closeSheetMob;
		public MobSimple openSheetMob;

		//状態
		NormalAction state1_2;

		public ClearSheet_a()
		{

		}

		void ClickFunc1()
		{
			closeSheetMob.VisibleOff();
			openSheetMob.VisibleOn();
			// state1_2 has no clickFunc, so after this switch further clicks no longer reach
			// ClickFunc1.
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
			// Built into the field before SetKey, so the same instance is handed to SetKey here
			// and to SetState in ClickFunc1.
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
