/*
 * Main area of this scene. It holds the opening chat, a link to Local1, a click point that accepts
 * omori_a, and a two-choice panel whose answers lead apart. Init registers FadeOutCompFunc with
 * TransitionManager. A fade started by choice 1 therefore ends by loading EndingA_Novel when
 * SELECTED_1 is set, and EndingB_Novel otherwise. Choice 2 instead fades out two portraits and
 * adds two members.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Lanvavan;


namespace SeventhGame_Landavan_Scene1
{
	public class LocalMain : LocalBase
	{
		public ClickPoint click1;
        public ClickPoint click2;
        public ClickPoint click3;

        public SelectPanel2taku select2taku;

        public MobFade rumiMob;
		public MobTachie keiMobT;
        public MobTachie keiGriimMobT;
        public MobTachie dogMobT;
        public MobParticle rainMob;


        ChatState chat1;
        ChatState chat2;

        ChatState selectChat1;
        ChatState selectChat2;


        public LocalMain() { }


        public void ChatFunc2()
        {
            // chat2 is the useChat of click3, so using omori_a on it ends by opening the
            // two-choice panel.
            select2taku.VisibleOn();
        }

        public void ChatFuncSelect1()
        {
            SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag("SELECTED_1",true);
            // Only this choice starts a fade here; when the fade completes, the registered
            // FadeOutCompFunc picks the ending.
            SingletonMonoBehaviour<TransitionManager>.Instance.FadeOut(3.0f, null, 3.0f);
        }

        public void ChatFuncSelect2()
        {
            SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag("SELECTED_2", true);
            keiMobT.FadeOut();
            dogMobT.FadeOut();

            SingletonMonoBehaviour<MemberManager>.Instance.SetMemberByID("kei_private",string.Empty,true);
            SingletonMonoBehaviour<MemberManager>.Instance.SetMemberByID("dog", string.Empty, true);
        }

        public void FadeOutCompFunc()
        {
            // Reads the flag set just before the fade, so choice 1 leads to EndingA_Novel.
            if( SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag("SELECTED_1") )
            {
                SingletonMonoBehaviour<GameManager>.Instance.NextScene("EndingA_Novel");
            }
            else
            {
                SingletonMonoBehaviour<GameManager>.Instance.NextScene("EndingB_Novel");
            }
        }

		public override void Init()
		{
			base.Init();
			keyInit = Utils.CreateFlagKey(this, "INIT");
			keyOnView = Utils.CreateFlagKey(this, "ONVIEW");

            // Registered in Init, before any fade this area starts, so the completion callback is
            // in place when choice 1 fades out.
            SingletonMonoBehaviour<TransitionManager>.Instance.SetFadeOutCompleteFunc(FadeOutCompFunc);

            


            chat1 = new ChatState(this, "chat1", null);
            chat2 = new ChatState(this, "chat2", ChatFunc2);

            selectChat1 = new ChatState(this, "selectChat1", ChatFuncSelect1, null, true);
            selectChat2 = new ChatState(this, "selectChat2", ChatFuncSelect2);


            // The change-area table has no target entry; it moves to Local1 at x position 0.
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
            // Using omori_a here runs chat2 and is tagged USE_OMORI_TO_RUMI, which OnView checks
            // first.
            var state3_0_0 = new Hashtable()
            {
                { "target", click3 },
                { "obj", this },
                { "idList", new List<string>(){"omori_a"} },
                { "useChat", chat2 },
                { "useFlag", "USE_OMORI_TO_RUMI" }
            };


            click1.SetKey(this, new IClickState[]
                {
                    new ChangeAreaAction( state1_0_0 )
                }
            );

            click2.SetKey(this, new IClickState[]
			  	{
			  		new NormalAction( state2_0_0 )
				}
            );
            click3.SetKey(this, new IClickState[]
			  	{
			  		new UseAction( state3_0_0 )
				}
            );

            rainMob.SetKey(this);
            rumiMob.SetKey(this, 0.5f);
			keiMobT.SetKey(this, TachiePosition.RIGHT);
            keiGriimMobT.SetKey(this, TachiePosition.RIGHT);
            dogMobT.SetKey(this, TachiePosition.CENTER);

            // selectChat1 and selectChat2 are passed in this order, so the panel's first and
            // second answers map to ChatFuncSelect1 and ChatFuncSelect2.
            select2taku.SetKey(this, selectChat1, selectChat2);

        }
		

		/// <summary>
		/// Runs once per play. It gives the starting members, adds three items without a message,
		/// sets three KonaukaManager states and starts the rain_a BGM.
		/// </summary>
		public override void InitOnlyOnce()
		{
			base.InitOnlyOnce();

            SingletonMonoBehaviour<MemberManager>.Instance.SetMemberByID("hitomi_private");
            SingletonMonoBehaviour<MemberManager>.Instance.SetMemberByID("rumi");
            SingletonMonoBehaviour<ItemManager>.Instance.SetItemByIdWithNoMessage("memo");
            SingletonMonoBehaviour<ItemManager>.Instance.SetItemByIdWithNoMessage("origami_a");
            SingletonMonoBehaviour<ItemManager>.Instance.SetItemByIdWithNoMessage("omori_a");
            SingletonMonoBehaviour<KonaukaManager>.Instance.SetMemoOK();

            SingletonMonoBehaviour<KonaukaManager>.Instance.SetWeatherNG();
            SingletonMonoBehaviour<KonaukaManager>.Instance.SetKonaukaGenkiOK();

            SingletonMonoBehaviour<SoundManager>.Instance.PlayBgm("rain_a",0.10f, false);
        }

		protected override void OnView()
		{
			Debug.Log("LocalMain::OnView()");
			base.OnView();

            // The empty branch leaves the scene as Init set it once omori_a has been used; the
            // petBottle layout applies only between the two uses.
            if (SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag("USE_OMORI_TO_RUMI"))
            {
                
            }
            else if (SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag("USE_PETBOTTLE"))
            {
                // After petBottle has been used in Local1, rumiMob and click3 appear and the link
                // to Local1 is hidden.
                rumiMob.VisibleOn();
                click3.VisibleOn();
                click1.VisibleOff();
            }

            SingletonMonoBehaviour<PlaceManager>.Instance.CheckArrowsVisible();            
        }

		protected override void OnViewOnlyOnce()
		{
			base.OnViewOnlyOnce();

            // The opening chat starts only on the first view, not on each return from Local1.
            SingletonMonoBehaviour<ChatManager>.Instance.StartChat(chat1);
		}
	}
}
