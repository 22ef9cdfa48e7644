/*
 * Sub-area with one click point and two states: a plain action that runs chat1, then a use action
 * that accepts petBottle. When chat1 ends, ChatFunc1 gives the bottle and moves the click point to
 * the use state. That state runs useChat1 and is tagged with USE_PETBOTTLE, the flag that
 * LocalMain's OnView checks.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Lanvavan;

namespace SeventhGame_Landavan_Scene1
{
	public class Local1 : LocalBase
	{
		public ClickPoint click1;
        public MobParticle hamonMob;


        ChatState chat1;
        ChatState useChat1;


		UseAction state1_2;

		public Local1() { }
        public void ClickFunc()
        {

        }

		
		public void ChatFunc1()
		{
            SingletonMonoBehaviour<ItemManager>.Instance.SetItemById("petBottle", "GET_PETBOTTLE");
            // state1_2 is the same instance placed in the SetKey array, which lets SetState select
            // it.
            click1.SetState(state1_2);
		}

        public void UseChatFunc1()
        {
            
        }

        public void UseFunc1()
        {
            
        }

        public override void Init()
		{
			base.Init();
			keyInit = Utils.CreateFlagKey(this, "INIT");
			keyOnView = Utils.CreateFlagKey(this, "ONVIEW");

            // chat1's callback is what gives the item and advances the click point, so the order
            // of states is driven by the chat, not by clicks.
            chat1 = new ChatState(this, "chat1", ChatFunc1);
            useChat1 = new ChatState(this, "useChat1", UseChatFunc1);
            var state1_0_0 = new Hashtable()
			{
				{ "target", click1 },
				{ "obj", this },
                { "chat", chat1 }
			};
			var state1_1_0 = new Hashtable()
			{
				{ "target", click1 },
				{ "obj", this },
                { "idList", new List<string>(){"petBottle"} },
                { "useChat", useChat1 },
                 { "useFlag", "USE_PETBOTTLE" }
			};


			state1_2 = new UseAction( state1_1_0 );

			click1.SetKey(this, new IClickState[]
					{
						new NormalAction( state1_0_0 ),
						state1_2
				}
			);

            hamonMob.SetKey(this);
		}
		public override void InitOnlyOnce()
		{
			base.InitOnlyOnce();
		}

		protected override void OnView()
		{
			Debug.Log("LocalMain::OnView()");
			base.OnView();

			// Points the return arrow to the local area Main, with -320 as the final argument, and
			// then refreshes which arrows are visible.
			SingletonMonoBehaviour<PlaceManager>.Instance.SetReturnArrow(Util.ChangeAreaType.local, null, null, "Main", -320);
			SingletonMonoBehaviour<PlaceManager>.Instance.CheckArrowsVisible();        
		}

		protected override void OnViewOnlyOnce()
		{
			base.OnViewOnlyOnce();
		}
	}
}
