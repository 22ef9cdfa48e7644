/*
 * The classroom's main view. Init builds three chats and five click points: click2 and click3 move
 * to Local1 and Local2 at x 0, click4 is a UseAction that accepts "caramel", and click5 picks up
 * "dogfood". InitOnlyOnce adds the hitomi_school member and the kaban item without a message, and
 * OnViewOnlyOnce starts chat1. OnView reads small flags to hide the door, swap girlMob for
 * girl2Mob and show the dog food.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

namespace SecondGame_Classroom_Scene1
{
	public class LocalMain : LocalBase
	{
		//公開メンバ
		public ClickPoint click1;
        public ClickPoint click2;
        public ClickPoint click3;
        public ClickPoint click4;
        public ClickPoint click5;
        public MobSimple girlMob;
        public MobSimple girl2Mob;
        public MobSimple girl2_aMob;
        public MobSimple doorMob;
        public MobSimple dogfoodMob;

		//状態
        private ChatState chat1;
        private ChatState chat2;
        private ChatState chat3;
		public LocalMain()
		{

		}

        public void func()
        {
            Debug.Log(" LocalMain::func ");
        }

        public void ClickFunc2()
        {
            Debug.Log(" ClickFunc2");
        }
        public void ChatFunc3()
        {
            // chat3 is click4's useChat. When it ends, this gives the "mop" item under the GET_MOP
            // flag and hides girl2_aMob.
            SingletonMonoBehaviour<ItemManager>.Instance.SetItemById("mop", "GET_MOP");
            girl2_aMob.VisibleOff();
        }

		public override void Init()
        {
            Debug.Log("<color = orange> Init() > </color>" + this.name);
            base.Init();

            //キーの初期化
            this.keyInit = Utils.CreateFlagKey(this, "INIT");
            this.keyOnView = Utils.CreateFlagKey(this, "ONVIEW");

			this.chat1 = new ChatState(this, "chat1", null);
            // chat2 and chat3 both take click4 as an extra argument. chat1 has neither a callback
            // nor a click point.
            this.chat2 = new ChatState(this, "chat2", null, click4);
            this.chat3 = new ChatState(this, "chat3", ChatFunc3, click4);

			//状態の初期化
            Hashtable chageAreaLeft_p = new Hashtable()
			{
				{"type", Util.ChangeAreaType.local},
                {"local", "Local1"},
				{"xPos", 0.0f},
			};

            Hashtable chageAreaRight_p = new Hashtable()
			{
				{"type", Util.ChangeAreaType.local},
				{"local", "Local2"},
				{"xPos", 0.0f},
			};

            Hashtable state1_1_p = new Hashtable()
			{
				{"target", click1},
				{"obj", this},
			};

            // click4 pairs chat2 with the CHAT_MOP_GIRL click flag and chat3 with the USE_caramel
            // use flag. "caramel" is the only id in idList.
            Hashtable state2_1_2_3_4_p = new Hashtable()
			{
                {"target", click4},
				{"obj", this},
                {"idList", new System.Collections.Generic.List<string>() {"caramel"}},
                {"chat", chat2},
                {"useChat", chat3},
                {"clickFlag", "CHAT_MOP_GIRL"},
                {"useFlag", "USE_caramel"},
			};

            // GET_dogfood is the click flag OnView checks to stop showing click5 and dogfoodMob
            // again.
            Hashtable state5_p = new Hashtable()
            {
                {"target", click5},
                {"obj", this},
                {"itemID", "dogfood"},
                {"mob", dogfoodMob},
                {"clickFlag", "GET_dogfood"},
            };

			click1.SetKey(this, new NormalAction(state1_1_p));
			click2.SetKey(this, new ChangeAreaAction(chageAreaLeft_p));
			click3.SetKey(this, new ChangeAreaAction(chageAreaRight_p));
            click4.SetKey(this, new UseAction(state2_1_2_3_4_p));
            click5.SetKey(this, new GetItemAction(state5_p));
            girlMob.SetKey(this);
            girl2Mob.SetKey(this);
            girl2_aMob.SetKey(this);
            doorMob.SetKey(this);
            dogfoodMob.SetKey(this);
        }

		//素
        public override void InitOnlyOnce()
        {
            base.InitOnlyOnce();

            SingletonMonoBehaviour<MemberManager>.Instance.SetMemberByID("hitomi_school",string.Empty,true);
            SingletonMonoBehaviour<ItemManager>.Instance.SetItemByIdWithNoMessage("kaban", true);
        }

        void Update()
        {
        }

		//準備された素材=キー
		protected override void OnView()
		{
			Debug.Log("LocalMain::OnView()");
			base.OnView();

            if (SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag("OPEN_DOOR_CLASSROOM"))
            {
                doorMob.VisibleOff();
            }

            // The girl swap is skipped once USE_caramel or CHAT_MOP_GIRL is set, and otherwise
            // needs USE_BOOK_ON_LIBRARIAN. For example, with only USE_BOOK_ON_LIBRARIAN true,
            // click1 and girlMob are hidden and click4 and girl2Mob are shown.
            if (!SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag("USE_caramel")
                && !SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag("CHAT_MOP_GIRL"))
            {
				if (SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag("USE_BOOK_ON_LIBRARIAN"))
				{
					click1.VisibleOff();
					girlMob.VisibleOff();
                    click4.VisibleOn();
                    girl2Mob.VisibleOn();
				}
            }

            // The dog food appears once USE_BOOK_ON_LIBRARIAN is set and stops appearing after
            // GET_dogfood is set.
            if (!SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag("GET_dogfood")
                && SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag("USE_BOOK_ON_LIBRARIAN"))
            {
                click5.VisibleOn();
                dogfoodMob.VisibleOn();
            }

			SingletonMonoBehaviour<PlaceManager>.Instance.CheckArrowsVisible();
		}

		//素
		protected override void OnViewOnlyOnce()
		{
			base.OnViewOnlyOnce();

            SingletonMonoBehaviour<ChatManager>.Instance.StartChat(chat1);
		}

	}
}
