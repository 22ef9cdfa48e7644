/*
 * A classroom view holding one item. click1 carries a GetItemAction for "clearSheet_a" tied to
 * sheetMob. OnView sets a return arrow to the Main local at x 100 before checking arrow
 * visibility.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

namespace SecondGame_Classroom_Scene1
{
	public class Local2 : LocalBase
	{
		//公開メンバ
		public ClickPoint click1;
		public MobSimple sheetMob;

		public Local2()
		{
		}

		public void ClickFunc1()
		{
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
                {"itemID", "clearSheet_a"},
				{"mob", sheetMob},
			};

			// sheetMob goes into the action's "mob" entry and is also registered with this view on
			// the next line.
			click1.SetKey(this, new GetItemAction(state1_1_p));
			sheetMob.SetKey(this);
		}

		//素
		public override void InitOnlyOnce()
		{
			base.InitOnlyOnce();
		}

		void Update()
		{
		}

		//準備された素材=キー
		protected override void OnView()
		{
			Debug.Log("LocalMain::OnView()");
			base.OnView();

			//戻る矢印をセットする
            SingletonMonoBehaviour<PlaceManager>.Instance.SetReturnArrow(Util.ChangeAreaType.local, null, null, "Main", 100.0f);
			// Runs after the return arrow is set, so the check covers it.
			SingletonMonoBehaviour<PlaceManager>.Instance.CheckArrowsVisible();
		}

		//素
		protected override void OnViewOnlyOnce()
		{
			base.OnViewOnlyOnce();
		}
	}
}
