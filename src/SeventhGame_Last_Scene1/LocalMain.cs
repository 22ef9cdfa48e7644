/*
 * Main area of the final scene, where typed speech sent to HatugenFunc drives the ending. When
 * both origami flags are set, the next view sets READY_CALL_FREE. A correct CALL_FREE answer after
 * that runs chatCallFree, which sets FREE_CALLED, hides the link to Local1 and shows click2. A
 * konaukaResult call starts chat2, which puts click2 into its use state. Using fuda there runs
 * lastChat, whose fade ends with the registered handler loading EndingB_Novel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace SeventhGame_Last_Scene1
{
    public class LocalMain : LocalBase
    {
        public ClickPoint click1;
        public ClickPoint click2;
        public ClickPoint click3;
        public MobFade freeMob;
        public MobParticle rainMob;
        public MobParticle rain2Mob;
        public MobParticleOneShot hitParticle;
        public MobParticleOneShot lastHitParticle;
        public MobParticle kemonoParticle;
        ChatState chat1;
        ChatState chatCallFree;
        ChatState chat2;


        ChatState lastChat;

        UseAction state2_2;
        public LocalMain() { }

        public void LastChatFunc()
        {
            // The fade started here completes through FadeOutCompFunc, registered in Init.
            SingletonMonoBehaviour<TransitionManager>.Instance.FadeOut(5.0f, null, 5.0f);
        }

        public void FadeOutCompFunc()
        {
            SingletonMonoBehaviour<GameManager>.Instance.NextScene("EndingB_Novel");
        }

        public void ChatFunc1()
        {
            // chat1 runs on the first view and gives fuda, the item that click2's use state later
            // accepts.
            SingletonMonoBehaviour<ItemManager>.Instance.SetItemById("fuda", "GET_FUDA");
        }

        public void ChatFunc2()
        {
            // click2 starts in its plain state; only chat2 moves it to the state that accepts
            // fuda.
            click2.SetState(state2_2);
        }

        public void ChatFuncCallFree()
        {
            SingletonMonoBehaviour<KonaukaManager>.Instance.SetReadyOK();
            SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag("FREE_CALLED",true);
            click1.VisibleOff();
            click2.VisibleOn();
        }

        public override void Init()
        {
            base.Init();
            keyInit = Utils.CreateFlagKey(this, "INIT");
            keyOnView = Utils.CreateFlagKey(this, "ONVIEW");

            // Registered in Init, before lastChat can start the fade.
            SingletonMonoBehaviour<TransitionManager>.Instance.SetFadeOutCompleteFunc(FadeOutCompFunc);




            chat1 = new ChatState(this, "chat1", ChatFunc1);

            chatCallFree = new ChatState(this, "chatCallFree", ChatFuncCallFree, click2);
            chat2 = new ChatState(this, "chat2", ChatFunc2, click2);


            lastChat = new ChatState(this, "lastChat", LastChatFunc, click2, true);
            
            var state1_0_0 = new Hashtable()
            {
                { "type", Util.ChangeAreaType.local },
                { "local", "Local1" },
                { "xPos", 0.0f }
            };

            var state2_0_0 = new Hashtable()
			{
				{ "target", click2 },
				{ "obj", this }
			};
			// This use table has no useFlag entry; the last chat is reached through useChat alone.
			var state2_1_0 = new Hashtable()
			{
				{ "target", click2 },
				{ "obj", this },
                { "idList", new List<string>(){"fuda"} },
                { "useChat", lastChat }
			};
			var state3_0_0 = new Hashtable()
			{
				{ "target", click3 },
				{ "obj", this }
            };

			state2_2 = new UseAction( state2_1_0 );
            
            
            

			click1.SetKey(this, new IClickState[]
                {
                    new ChangeAreaAction( state1_0_0 )
                }
            );

			click2.SetKey(this, new IClickState[]
				{
					new NormalAction( state2_0_0 ),
					state2_2
				}
			);

            click3.SetKey(this, new IClickState[]
                {
                    new NormalAction(state3_0_0)
                }
            );

            rainMob.SetKey(this);
            rain2Mob.SetKey(this);
            freeMob.SetKey(this, 1.0f);
            hitParticle.SetKey(this);
            lastHitParticle.SetKey(this);
            kemonoParticle.SetKey(this);

		}
		

		public override void InitOnlyOnce()
		{
			base.InitOnlyOnce();
            SingletonMonoBehaviour<KonaukaManager>.Instance.SetWeatherOK();
        }

		protected override void OnView()
		{
			Debug.Log("LocalMain::OnView()");
			base.OnView();

            // Both origami flags must be set. Once READY_CALL_FREE is set, it is not cleared by
            // this code.
            if( SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag("USE_ORIGAMI_TO_TRAP") && SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag("USE_ORIGAMI_TO_FUDA") )
            {
                SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag("READY_CALL_FREE", true);
            }

            SingletonMonoBehaviour<PlaceManager>.Instance.CheckArrowsVisible();            
        }



		protected override void OnViewOnlyOnce()
		{
			base.OnViewOnlyOnce();    


            SingletonMonoBehaviour<ChatManager>.Instance.StartChat(chat1);

        }

		/// <summary>
		/// Returns true only when a chat was started. The checks run in order. A konaukaResult call
		/// always starts chat2 and returns true. After FREE_CALLED, any speech returns false. With
		/// READY_CALL_FREE set, a correct CALL_FREE answer starts chatCallFree and returns true.
		/// Before that, a correct answer shows the not-ready message but still returns false.
		/// </summary>
		public override bool HatugenFunc(string arg, bool konaukaResult = false)
		{
			Debug.Log(arg);

            if( konaukaResult )
			{
                SingletonMonoBehaviour<ChatManager>.Instance.StartChat( chat2 );
                return true;
			}
            if (SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag("FREE_CALLED"))
            {
                return false;
            }

            if (SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag("READY_CALL_FREE"))
            {
                if (SingletonMonoBehaviour<HatugenManager>.Instance.CheckAnswer(this, "CALL_FREE", arg))
                {
                    SingletonMonoBehaviour<ChatManager>.Instance.StartChat(chatCallFree);
                    Debug.Log("正解！！");
                    return true;
                }
            }
            else
            {
                if (SingletonMonoBehaviour<HatugenManager>.Instance.CheckAnswer(this, "CALL_FREE", arg))
                {
                    // A correct answer given too early only shows a single message and changes no
                    // flag.
                    SingletonMonoBehaviour<ChatManager>.Instance.SingleChatMessage("NOT_READY_TO_CALl_FREE");
                }
            }


            return false;
		}

    }
}
