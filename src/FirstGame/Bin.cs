/*
 * Configures a scene object around a single click point, click1, and switches that click point
 * between actions. Init builds action objects from key/value tables and registers them on click1.
 * After that, click1 is moved between those actions by UseFunc1 and by OnView, based on shared
 * small flags. UseFunc1 is stored in the table under "useFunc". When it runs, it calls ChangeInfo
 * with bin_a and bin_b, shows binMob2, moves click1 to the plain action, sets CROW_AWAY, plays a
 * sound and shows a single chat message.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Util;
using UnityEngine;

namespace FirstGame
{
    public class Bin : KakudaiBase {
        public ClickPoint click1;
        public MobSimple binMob;
        public MobSimple binMob2;
        private ChatState chat1;
        private NormalAction state1_3;
        private UseAction state1_2;

        public Bin() {}

        void UseFunc1 () {
            SingletonMonoBehaviour<ItemManager>.Instance.ChangeInfo("bin_a", "bin_b");
            binMob2.VisibleOn();
            // Moving click1 off the use action here keeps it off later as well, because CROW_AWAY
            // is set next and OnView then skips re-arming state1_2.
            click1.SetState(state1_3);
            SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag("CROW_AWAY", true);
            SingletonMonoBehaviour<SoundManager>.Instance.PlaySe("crow1", 1f, -1);
            SingletonMonoBehaviour<ChatManager>.Instance.SingleChatMessage("CROW_AWAY_FLAP");
        }

        override public void Init() {
            base.Init();

            keyInit   = Utils.CreateFlagKey(this, "INIT");
            keyOnView = Utils.CreateFlagKey(this, "ONVIEW");

            Hashtable state1 = new Hashtable
                {
                    {"target"             , click1},
                    {"obj"                , this},
                };

            Hashtable state2 = new Hashtable
                {
                    {"target"             , click1},
                    {"obj"                , this},
                    {"idList", new List<string >     { "omori_a" }},
                    {"leaveTarget"        , true},
                    {"useFunc"            , new Action(UseFunc1)},
                };

            // Both actions are built from the same state2 table, so they share target, item list
            // and useFunc. They are kept in fields because UseFunc1 and OnView switch click1
            // between them.
            state1_2 = new UseAction(state2);
            state1_3 = new NormalAction(state2);

            // The NormalAction built from state1 is not kept in a field, so nothing in this class
            // can switch click1 back to it with SetState.
            click1.SetKey(
                this,
                new NormalAction(state1),
                state1_2,
                state1_3
            );

            binMob.SetKey(this);
            binMob2.SetKey(this);
        }

        override public void InitOnlyOnce() {
            base.InitOnlyOnce();
        }

        void Update() {
        }

        override protected void OnView() {
            Debug.Log("Kaban::OnView()");
            base.OnView();

            // The empty CROW_AWAY branch gives that flag priority: once it is set, OMORI_CHAT no
            // longer puts click1 into the use action.
            if (SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag("CROW_AWAY")) {

            } else if (SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag("OMORI_CHAT")) {
                click1.SetState(state1_2);
            }

        }
        override protected void OnViewOnlyOnce() {
            base.OnViewOnlyOnce();
        }
    }
}
