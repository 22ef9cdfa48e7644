/*
 * A library view with a cutter. click1 carries a GetItemAction for the "cutter" item tied to
 * cutterMob, and cutterMob is registered with this view as well. OnView sets a return arrow to the
 * Main local at x -150 before checking arrow visibility. chat1 is built with ChatFunc1 as its
 * callback.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

namespace SecondGame_Library_Scene1
{
    public class Local2 : LocalBase
    {
        //公開メンバ
        public ClickPoint click1;
        public MobSimple cutterMob;

        //状態
        private ChatState chat1;

        public Local2()
        {
        }

        public void func()
        {
            Debug.Log(" LocalMain::func ");
        }

        public void ChatFunc1()
        {
            Debug.Log(" ChatFunc1");
            // Gives "keyBook" together with the GET_KEYBOOKCASE flag, the same item and flag pair
            // given by Local1 in SecondGame_Library_Scene2.
            SingletonMonoBehaviour<ItemManager>.Instance.SetItemById("keyBook", "GET_KEYBOOKCASE");
        }

        public override void Init()
        {
            Debug.Log("<color = orange> Init() > </color>" + this.name);
            base.Init();

            //キーの初期化
            this.keyInit = Utils.CreateFlagKey(this, "INIT");
            this.keyOnView = Utils.CreateFlagKey(this, "ONVIEW");

            // The ChatFunc1 callback runs when chat1 ends.
            this.chat1 = new ChatState(this, "chat1", ChatFunc1);

            //状態の初期化
            Hashtable state1_1_p = new Hashtable()
            {
                {"target", click1},
                {"obj", this},
                {"itemID", "cutter"},
                {"mob", cutterMob},
            };

            click1.SetKey(this, new GetItemAction(state1_1_p));
            cutterMob.SetKey(this);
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
            SingletonMonoBehaviour<PlaceManager>.Instance.SetReturnArrow(Util.ChangeAreaType.local, null, null, "Main", -150.0f);
            // Runs after the return arrow to Main at x -150 is set, so the check includes that
            // arrow.
            SingletonMonoBehaviour<PlaceManager>.Instance.CheckArrowsVisible();
        }

        //素
        protected override void OnViewOnlyOnce()
        {
            base.OnViewOnlyOnce();
        }
    }
}
