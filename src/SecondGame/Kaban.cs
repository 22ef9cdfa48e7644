/*
 * A KakudaiBase view of a bag. click1 starts on a NormalAction with no item. OnView switches it to
 * a GetItemAction for the "book" item once the RESCUE_LIBRARIAN flag is set. On that action's
 * click, ClickFunc1 swaps the closed-bag mob for the open one and hides click1.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

namespace SecondGame
{
	public class Kaban : KakudaiBase
	{
		//公開メンバ
		public MobSimple kabanCloseMob;
		public MobSimple kabanOpenMob;
		public ClickPoint click1;

		//状態
		GetItemAction state1_2;

		public Kaban()
		{

		}

        public void ClickFunc1()
        {
            kabanCloseMob.VisibleOff();
            kabanOpenMob.VisibleOn();
            // Hiding click1 leaves nothing clickable on the opened bag while it stays hidden.
            click1.VisibleOff();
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
            };

            Hashtable state1_2_p = new Hashtable()
            {
                {"target", click1},
                {"obj", this},
                {"itemID", "book"},
                {"clickFunc", (System.Action)ClickFunc1},
            };
			// Kept in a field because OnView hands this same instance to SetState.
			state1_2 = new GetItemAction(state1_2_p);

			click1.SetKey(this, new NormalAction(state1_1_p), state1_2);
			kabanCloseMob.SetKey(this);
			kabanOpenMob.SetKey(this);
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

			// Checked on each view, so the switch applies on the first view after RESCUE_LIBRARIAN
			// is set. Before that, click1 stays on its first NormalAction.
			if (SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag("RESCUE_LIBRARIAN"))
			{
				click1.SetState(state1_2);
			}
		}

		//素
		protected override void OnViewOnlyOnce()
		{
			base.OnViewOnlyOnce();
		}
	}
}
