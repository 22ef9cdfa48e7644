/*
 * Main local area of the scene, where its chain of flags begins. Init wires an exit to Local1,
 * plain actions for click1, click3, click4 and click5, the chats chat4 and chat5 bound to click4
 * and click3, the tachie and two mobs. InitOnlyOnce adds the hitomi_school member and the kaban
 * item, and OnViewOnlyOnce starts chat1. Once Local2 sets PIZZA_CHAT, OnView shows bbaMob and
 * click4. chat4's callback then hides click4, sets BBA_CHAT and gives candy, the item Local2's use
 * action lists, and from then on OnView keeps both hidden.
 */
using System.Collections;
using Util;
using UnityEngine;

namespace FirstGame_Landavan_Scene1
{
	public class LocalMain : LocalBase {
		public ClickPoint click1;
		public ClickPoint clickArea1;
		public ClickPoint click3;
		public ClickPoint click4;
		public ClickPoint click5;
		public MobTachie hitomi_school;
		public MobSimple bbaMob;
		public MobSimple copMob;
		private ChatState chat1;
		private ChatState chat4;
		private ChatState chat5;

		public LocalMain() {}
		public void ChatFunc1() {
		}

		public void ChatFunc4() {
			// Hiding click4 here takes effect at once. OnView hides it again on every later visit,
			// because BBA_CHAT is set on the next line.
			click4.VisibleOff();
			SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag("BBA_CHAT", true);
			SingletonMonoBehaviour<ItemManager>.Instance.SetItemById("candy", "GET_CANDY1");
		}

		public void ChatFunc5() {
			
		}

		public void ClickFunc1() {

		}

		override public void Init()
		{
			base.Init();

			keyInit   = Utils.CreateFlagKey(this, "INIT");
			keyOnView = Utils.CreateFlagKey(this, "ONVIEW");

			Hashtable state1 = new Hashtable
			{
				{"type"      , ChangeAreaType.local},
				{ "local"    , "Local1"},
				{"xPos", 0f},
			};

			Hashtable state2 = new Hashtable
			{
				{"target"       , click1},
				{"obj"          , this},
			};

			chat1 = new ChatState (this, "chat1", ChatFunc1);
			// Unlike chat1, these two chats also receive the click point they belong to: click4
			// for chat4 and click3 for chat5.
			chat4 = new ChatState (this, "chat4", ChatFunc4, click4);
			chat5 = new ChatState (this, "chat5", ChatFunc5, click3);

			Hashtable state4_1 = new Hashtable
			{
				{"target"       , click4},
				{"obj"          , this},
				{"chat"               , chat4},
			};

			Hashtable state3_1 = new Hashtable
			{
				{"target"       , click3},
				{"obj"          , this},
				{"chat"               , chat5},
			};

			Hashtable state5_1 = new Hashtable
			{
				{"target"       , click5},
				{"obj"          , this},
			};

			click1.SetKey(
				this,
				new NormalAction(state2)
			);

			clickArea1.SetKey(
				this,
				new ChangeAreaAction(state1)
			);

			click3.SetKey(
				this,
				new NormalAction(state3_1)
			);

			click4.SetKey (
				this,
				new NormalAction (state4_1)
			);

			click5.SetKey(
				this,
				new NormalAction(state5_1)
			);

			hitomi_school.SetKey(this, TachiePosition.RIGHT, 1);

			bbaMob.SetKey (this);
			copMob.SetKey (this);
		}
		
		override public void InitOnlyOnce()
		{
			base.InitOnlyOnce();
			Debug.Log("Landavan::Scene1::LocalMain::InitOnlyOnce()");

            Debug.Log("ヒトミ　ADD");
            SingletonMonoBehaviour<MemberManager>.Instance.SetMemberByID("hitomi_school", string.Empty, true);
            SingletonMonoBehaviour<ItemManager>.Instance.SetItemByIdWithNoMessage("kaban", true);
		}
		
		void Update()
		{
		}
		
		override protected void OnView()
		{
			Debug.Log("LocalMain::OnView()");
			base.OnView();

			// BBA_CHAT is tested first, so it wins when both flags are set. With neither flag set,
			// bbaMob and click4 are left as they are.
			if (SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag("BBA_CHAT")) {
				bbaMob.VisibleOff();
				click4.VisibleOff();
			} else if (SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag("PIZZA_CHAT")) {
				bbaMob.VisibleOn();
				click4.VisibleOn();
			}

			if (SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag("PIZZA_CHAT") &&
				SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag("BBA_CHAT")) {

			}

			SingletonMonoBehaviour<PlaceManager>.Instance.CheckArrowsVisible();
		}
		override protected void OnViewOnlyOnce()
		{
			base.OnViewOnlyOnce();
			// chat1's callback ChatFunc1 is empty, so starting this chat has no side effect from
			// this class.
			SingletonMonoBehaviour<ChatManager>.Instance.StartChat(chat1);
		}
	}
}
