/*
 * Builds the scene's main view. Init registers three click points, a dialog, a crow mob, two
 * tachie mobs and an animated star with this view. click1 starts on a NormalAction that shows the
 * HITOMI_CROW message once, and OnView switches it to a DialogAction after CROW_AWAY is set. The
 * dialog's callback moves to Local2. Coming back with HITOMI_NOZOITA set starts chat1, whose
 * callback fades out. The fade-out completion handler then loads the Second_Novel scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

namespace FirstGame_Landavan_Scene2
{
    public class LocalMain : LocalBase
    {
        //公開メンバ
        public ClickPoint click1;
        public ClickPoint click2;
        public ClickPoint click3;
        public MobAnimeUI dropStar1;
        public MobSimple crowMob;
        public MobTachie keiNormal;
        public MobTachie keiGrim;
        public Dialog dialog;

        //状態
        private ChatState chat1;
        private DialogAction state1_2;

        public LocalMain()
        {

        }

        public void ClickFunc1()
        {
            // The FirstGame_HITOMI_CROW_CLICK flag limits the crow message to the first click; on
            // any later click the method returns before showing it.
            if (SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag("FirstGame_HITOMI_CROW_CLICK")) { return; }

            SingletonMonoBehaviour<ChatManager>.Instance.SingleChatMessage("HITOMI_CROW");
            SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag("FirstGame_HITOMI_CROW_CLICK", true);
        }

        public void ClickFunc3()
        {
        }

        public void DialogFunc()
        {
            // The local change comes first, then the HITOMI_NOZOKU message. Local2's chat callback
            // later sets HITOMI_NOZOITA and returns the view here.
            SingletonMonoBehaviour<PlaceManager>.Instance.ChangeLocal("Local2", 0.0f);
            SingletonMonoBehaviour<ChatManager>.Instance.SingleChatMessage("HITOMI_NOZOKU");
        }

        public void ChatFunc1()
        {
            // When this fade completes, TransitionManager calls FadeOutCompFunc, the handler
            // registered in Init, which moves on to Second_Novel.
            SingletonMonoBehaviour<TransitionManager>.Instance.FadeOut(2.0f, null, 2.0f);
        }

		public void FadeOutCompFunc()
		{
			SingletonMonoBehaviour<GameManager>.Instance.NextScene("Second_Novel");
		}

        public override void Init()
        {
            base.Init();

            //キーの初期化
            this.keyInit = Utils.CreateFlagKey(this, "INIT");
            this.keyOnView = Utils.CreateFlagKey(this, "ONVIEW");

			//フェードアウト後の処理
			SingletonMonoBehaviour<TransitionManager>.Instance.SetFadeOutCompleteFunc(FadeOutCompFunc);

            //状態の初期化
            Hashtable state1_1_2_3_p = new Hashtable()
            {
                {"target", click1},
                {"obj", this},
                {"clickFunc", (System.Action)ClickFunc1},
            };

            Hashtable state2_p = new Hashtable()
            {
                {"target", click2},
                {"obj", this},
            };


            // chat1 is only started from OnView once HITOMI_NOZOITA is set. Its callback starts
            // the fade, so the completion handler registered just above must already be in place.
            this.chat1 = new ChatState(this, "chat1", ChatFunc1, null, true);

            Hashtable state3_p = new Hashtable()
            {
                {"target", click3},
                {"obj", this},
                {"itemID", "omori_a"},
                {"mob", dropStar1},
                {"clickFunc", (System.Action)ClickFunc3},
            };

            // Kept in a field because OnView passes this same instance to click1.SetState after
            // the crow is gone.
            this.state1_2 = new DialogAction(dialog);

            // click1 gets both actions here; the dialog action only takes over when OnView calls
            // SetState with state1_2.
            click1.SetKey(this, new NormalAction(state1_1_2_3_p), state1_2);
            click2.SetKey(this, new NormalAction(state2_p));
            click3.SetKey(this, new GetItemAction(state3_p));
            dialog.SetKey(this, DialogFunc);
            dropStar1.SetKey(this);
            keiNormal.SetKey(this);
            keiGrim.SetKey(this);
            crowMob.SetKey(this);
        }

        //素
        public override void InitOnlyOnce()
        {
            base.InitOnlyOnce();
			
			dropStar1.SetState(0, "animation", true, false, false);
        }

        //準備された素材=キー
        protected override void OnView()
        {
            Debug.Log("::OnView()");

            base.OnView();

            // Once CROW_AWAY is set, the crow is hidden and click1 stops showing the crow message
            // and opens the dialog instead.
            if (SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag("CROW_AWAY"))
            {
                crowMob.VisibleOff();
                click1.SetState(state1_2);
            }

            // Checked after the CROW_AWAY block. If both flags are set, click1 still ends up
            // hidden and chat1 starts, which leads to the fade-out and the next scene.
            if (SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag("HITOMI_NOZOITA"))
            {
                click1.VisibleOff();
                SingletonMonoBehaviour<ChatManager>.Instance.StartChat(chat1);
            }

            // The left arrow is set before CheckArrowsVisible runs, so the visibility check sees
            // it.
            SingletonMonoBehaviour<PlaceManager>.Instance.SetLeftArrow(Util.ChangeAreaType.scene, null, "Scene1", "Local2");
            SingletonMonoBehaviour<PlaceManager>.Instance.CheckArrowsVisible();
        }

        //素
        protected override void OnViewOnlyOnce()
        {
            base.OnViewOnlyOnce();
        }
    }
}
