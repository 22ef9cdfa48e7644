/*
 * Second local area: a pizza mob with a click point that takes an item, plus an area exit to
 * Scene2. click1 gets a UseAction whose table lists candy as the item id, chat1 as its chat and
 * useChat1 as its use chat. chat1's callback sets PIZZA_CHAT, which LocalMain.OnView checks to
 * show the BBA mob and its click point. useChat1's callback hides pizzaMob and click1 and shows
 * area1, whose ChangeAreaAction targets Scene2 with x -260. OnView points the return arrow at
 * Local1.
 */
using System.Collections;
using System.Collections.Generic;
using Util;
using UnityEngine;

namespace FirstGame_Landavan_Scene1 {
    public class Local2 : LocalBase {
        public ClickPoint area1;
        public ClickPoint click1;
        public MobSimple pizzaMob;
        private ChatState chat1;
        private ChatState useChat1;

        public Local2() {}

        public void Chat1Func() {
            Debug.Log("ClickFunc1");
            SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag("PIZZA_CHAT", true);
        }

        /// <summary>
        /// area1 is turned on in the same step that removes pizzaMob and click1, so the exit
        /// appears together with the pizza's removal.
        /// </summary>
        public void UseChatFunc () {
            pizzaMob.VisibleOff();
            click1.VisibleOff();
            area1.VisibleOn();
        }

        public void UseFunction () {
            

            
        }

        override public void Init()
        {
            base.Init();

            keyInit   = Utils.CreateFlagKey(this, "INIT");
            keyOnView = Utils.CreateFlagKey(this, "ONVIEW");

            Hashtable state1_1 = new Hashtable
            {
                {"type"      , ChangeAreaType.scene},
                { "scene"    , "Scene2"},
                {"xPos", -260f},
            };


            // Both chats are created before state2_1 because that table holds the ChatState
            // objects themselves.
            chat1 = new ChatState(this, "chat1", Chat1Func);
            useChat1 = new ChatState(this, "useChat1", UseChatFunc);

            Hashtable state2_1 = new Hashtable
            {
                {"target"       , click1},
                {"obj"          , this},
                {"chat"         , chat1},
                {"useChat"      , useChat1},
                {"idList", new List<string >     { "candy" }}
            };

            area1.SetKey(
                this,
                new ChangeAreaAction(state1_1)
            );

            click1.SetKey(
                this,
                new UseAction(state2_1)
            );

            pizzaMob.SetKey(this);
        }

        override public void InitOnlyOnce()
        {
            base.InitOnlyOnce();
        }
        
        void Update()
        {
        }
        
        override protected void OnView()
        {
            Debug.Log("LocalMain::OnView()");
            base.OnView();
            
            SingletonMonoBehaviour<PlaceManager>.Instance.SetReturnArrow(ChangeAreaType.local, null, null, "Local1", 0f);
            SingletonMonoBehaviour<PlaceManager>.Instance.CheckArrowsVisible();
        }
        
        override protected void OnViewOnlyOnce()
        {
            base.OnViewOnlyOnce();
        }
    }
}
