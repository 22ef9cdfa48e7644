/*
 * First local area of the scene. Two grass click points feed a click-order puzzle, and a third
 * click point changes to Local2. Both grass click points share one JunbanObserver whose id list is
 * green, green, blue, green, blue, and each click also plays the "click" state on its grass mob.
 * The observer is given chat1 as endChat; chat1's callback calls SetItemById with bin_a, the id
 * Bin later passes to ChangeInfo. OnView points the return arrow at Main with x 320.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Util;
using UnityEngine;

namespace FirstGame_Landavan_Scene1
{
	public class Local1 : LocalBase {
		public ClickPoint click1;
		public ClickPoint click2;
		public ClickPoint click3;
        public MobAnimeUI kusaMob1;
		public MobAnimeUI kusaMob2;
        private ChatState chat1;

		public Local1() {}

		public void ClickFunc1() {
			kusaMob1.SetState (0, "click");
		}

		public void ClickFunc2() {
			kusaMob2.SetState (0, "click");
		}

		public void ChatFunc1() {
            Debug.Log("正解！");
            SingletonMonoBehaviour<ItemManager>.Instance.SetItemById("bin_a");
        }

		override public void Init()
		{
			base.Init();

			keyInit   = Utils.CreateFlagKey(this, "INIT");
			keyOnView = Utils.CreateFlagKey(this, "ONVIEW");
            chat1 = new ChatState(this, "chat1", ChatFunc1);

            // A single observer instance is shared by click1 and click2, so both clicks feed one
            // sequence. Reading click1 as green and click2 as blue, the list spells click1,
            // click1, click2, click1, click2.
            JunbanObserver jcObserver = new JunbanObserver (
                new Hashtable{
                    {"keyName", "junbanClick"},
                    {"obj", this},
                    {"idList", new List<string >{"green", "green", "blue", "green", "blue"} },
                    {"endChat", chat1},
                }
            );
          
			// jcID ties this click point to the "green" entries of the observer's list, and
			// local1_state2 uses "blue" for click2.
			Hashtable local1_state1 = new Hashtable
            {
                {"target"       , click1},
                {"obj"          , this},
                {"clickFunc"    , new Action(ClickFunc1)},
                {"jcID"         , "green"},
                { "observer"    , jcObserver},
            };

            Hashtable local1_state2 = new Hashtable
            {
                {"target"       , click2},
                {"obj"          , this},
                {"clickFunc"    , new Action(ClickFunc2)},
                {"jcID"         , "blue"},
                { "observer"    , jcObserver},
            };

			Hashtable local1_state3 = new Hashtable
            {
                {"type"      , ChangeAreaType.local},
                { "local"    , "Local2"},
				{"xPos", 0f},
            };

			click1.SetKey(
				this,
                new JunbanClickAction(local1_state1)
			);
            
            click2.SetKey(
                this,
                new JunbanClickAction(local1_state2)
            );

            click3.SetKey(
				this,
				new ChangeAreaAction(local1_state3)
			);

            kusaMob1.SetKey(this);
            kusaMob2.SetKey(this);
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
			
			// This runs on every view after base.OnView. CheckArrowsVisible is called after the
			// return arrow is set.
			SingletonMonoBehaviour<PlaceManager>.Instance.SetReturnArrow(ChangeAreaType.local, null, null, "Main", 320f);
			SingletonMonoBehaviour<PlaceManager>.Instance.CheckArrowsVisible();
		}
		override protected void OnViewOnlyOnce()
		{
			base.OnViewOnlyOnce();	
		}
	}
}
