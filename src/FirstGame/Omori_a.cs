/*
 * Sets up one click point whose only action is a chat. Init creates chat1 with the empty ChatFunc1
 * callback and builds a table that ties click1 to that chat and to the OMORI_CHAT click flag. It
 * then registers the water particle mob with this owner. OMORI_CHAT is the flag Bin.OnView reads
 * before putting its click point into the use action.
 */
using System.Collections;
using Util;
using UnityEngine;

namespace FirstGame
{
    public class Omori_a : KakudaiBase
    {
        public ClickPoint click1;// 大盛

        public MobParticle waterParticle;

        private ChatState chat1;

        public Omori_a() {}

        void ChatFunc1()
        {
        }
        
        override public void Init()
        {
            base.Init();
            
            keyInit   = Utils.CreateFlagKey(this, "INIT");
            keyOnView = Utils.CreateFlagKey(this, "ONVIEW");

            // ChatFunc1 is empty, so finishing chat1 causes no side effect from this class.
            chat1 = new ChatState(this, "chat1", ChatFunc1);

            Hashtable state1_1 = new Hashtable
            {
                {"target"             , click1},
                {"obj"                , this},
                {"chat"               , chat1},
                {"clickFlag"          , "OMORI_CHAT"},
            };

            click1.SetKey(
                this,
                new NormalAction(state1_1)
            );

            waterParticle.SetKey(this);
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
            Debug.Log("Kaban::OnView()");
            base.OnView();
        }
        
        override protected void OnViewOnlyOnce()
        {
            base.OnViewOnlyOnce();
        }
    }
}
