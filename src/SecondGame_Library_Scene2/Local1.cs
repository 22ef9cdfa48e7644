/*
 * A library view with a key book. click1's NormalAction carries chat1. When chat1 ends, ChatFunc1
 * gives the "keyBook" item with the GET_KEYBOOKCASE flag and hides both keyBookMob and click1.
 * OnView sets a return arrow to the Main local, passing no x position, and then checks arrow
 * visibility.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

namespace SecondGame_Library_Scene2
{
	public class Local1 : LocalBase
	{
		//公開メンバ
		public ClickPoint click1;
        public MobSimple keyBookMob;

		//状態
        private ChatState chat1;

		public Local1()
		{
		}

        public void func()
        {
            Debug.Log(" LocalMain::func ");
        }

        public void ChatFunc1()
        {
            Debug.Log(" ChatFunc1");
            SingletonMonoBehaviour<ItemManager>.Instance.SetItemById("keyBook", "GET_KEYBOOKCASE");
            // Hiding both the mob and click1 removes the book and its click point together, so the
            // chat can't be started again while they stay hidden.
            keyBookMob.VisibleOff();
            click1.VisibleOff();
        }

		public override void Init()
        {
            Debug.Log("<color = orange> Init() > </color>" + this.name);
            base.Init();

            //キーの初期化
            this.keyInit = Utils.CreateFlagKey(this, "INIT");
            this.keyOnView = Utils.CreateFlagKey(this, "ONVIEW");

            // ChatFunc1 is the callback run when chat1 ends; chat1 is reached only through
            // click1's action.
            this.chat1 = new ChatState(this, "chat1", ChatFunc1);

			//状態の初期化
            Hashtable state1_p = new Hashtable()
			{
				{"target", click1},
				{"obj", this},
                {"chat", chat1},
			};

            click1.SetKey(this, new NormalAction(state1_p));
            keyBookMob.SetKey(this);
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
            SingletonMonoBehaviour<PlaceManager>.Instance.SetReturnArrow(Util.ChangeAreaType.local, null, null, "Main");
			// Runs after the return arrow is set, so the visibility check includes it.
			SingletonMonoBehaviour<PlaceManager>.Instance.CheckArrowsVisible();
		}

		//素
		protected override void OnViewOnlyOnce()
		{
			base.OnViewOnlyOnce();
		}
	}
}
