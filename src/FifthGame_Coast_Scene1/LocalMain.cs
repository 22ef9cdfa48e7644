/*
 * Runs the main coast area: Init builds chat states, a three-choice select panel and click
 * actions, InitOnlyOnce adds a member and starting items, and OnView shows or hides characters and
 * click points from small flags on each view. The Rumi flow goes from click5 to chatRumi, whose
 * callback hides click5 and opens selectPanel. selectPanel is given selectChat1 to selectChat3 and
 * SelectCompFunc, which starts selectCompChat; that chat's callback sets RUMI_RUNAWAY and hides
 * click1. Flags named as clickFlag in the action tables (SANPO_CLICKED, RUMI_CLICKED,
 * GET_HANDKERCHIEF) are the ones OnView reads on later visits.
 */
using UnityEngine;
using System.Collections;

namespace FifthGame_Coast_Scene1
{
	/// <summary>
	/// キー
	/// ローカル「メイン」
	/// </summary>
	public class LocalMain : LocalBase
	{
		public SelectPanel3zen selectPanel;

		public ClickPoint click1;
		public ClickPoint click2;
		public ClickPoint click4;
		public ClickPoint click5;
		public ClickPoint click6;

		public MobTachie hitomiA;
		public MobTachie rumiA;
		public MobTachie freePhotoMob;

		public MobSimple oyaMob;
		public MobSimple youjoMob;
		public MobSimple handkerchiefMob;
		public MobSimple rumiMob;

		private ChatState chat1;
		private ChatState chat2;
		private ChatState chatRumi;

		private ChatState selectChat1;
		private ChatState selectChat2;
		private ChatState selectChat3;
		private ChatState selectCompChat;
	
		public LocalMain ()
		{
		}


		/// <summary>
		/// Callback of chatRumi: hides click5 before opening the choice panel.
		/// </summary>
		public void ChatRumiFunc()
		{
			click5.VisibleOff ();
			selectPanel.VisibleOn ();

		}

		public void SelectChatFunc () 
		{
			// 選択肢のパネルを出す。
			selectPanel.VisibleOn ();
		}

		/// <summary>
		/// Same as SelectChatFunc but first removes the omori1 icon through ItemManager;
		/// selectChat2 uses this one, while selectChat1 and selectChat3 share SelectChatFunc.
		/// </summary>
		public void SelectChatFunc2 () 
		{
			SingletonMonoBehaviour<ItemManager>.Instance.RemoveIconById ("omori1");
			// 選択肢のパネルを出す。
			selectPanel.VisibleOn ();
		}

		/// <summary>
		/// Passed to selectPanel.SetKey as its completion callback; it starts selectCompChat, whose
		/// own callback ChatFuncSelectComp sets RUMI_RUNAWAY.
		/// </summary>
		public void SelectCompFunc () 
		{
			SingletonMonoBehaviour<ChatManager>.Instance.StartChat (selectCompChat);
		}

		public void ChatFuncSelectComp()
		{
			SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag ("RUMI_RUNAWAY",true);
			click1.VisibleOff ();
		}

		private void ChatFunc1()
		{
			
		}

		/// <summary>
		/// Callback of chat2, the chat in click1's table: sets the same left arrow to Scene2 at
		/// -320 that OnView sets once SANPO_CLICKED is on, so the arrow shows without waiting for
		/// the next OnView.
		/// </summary>
		private void ChatFunc2()
		{
			SingletonMonoBehaviour<PlaceManager>.Instance.SetLeftArrow (Util.ChangeAreaType.scene, null, "Scene" + 2, null, -320f);
			SingletonMonoBehaviour<PlaceManager>.Instance.CheckArrowsVisible ();
		}
			



		public override void Init ()
		{
			base.Init ();
			keyInit = Utils.CreateFlagKey (this, "INIT");
			keyOnView = Utils.CreateFlagKey (this, "ONVIEW");

			// チャットステートの作成
			chat1 = new ChatState (this, "chat1", ChatFunc1, null, false);
			chat2 = new ChatState (this, "chat2", ChatFunc2, click1, false);
			chatRumi = new ChatState (this, "chatRumi", ChatRumiFunc, click5, false);

			selectChat1 = new ChatState (this, "selectChat1", SelectChatFunc, null, false);
			selectChat2 = new ChatState (this, "selectChat2", SelectChatFunc2, null, false);
			selectChat3 = new ChatState (this, "selectChat3", SelectChatFunc, null, false);

			selectCompChat = new ChatState (this, "selectComp", ChatFuncSelectComp, null, false);

			// セレクトパネルの初期化
			selectPanel.SetKey (this, selectChat1, selectChat2, selectChat3, SelectCompFunc);

			// 入る引数の用意
			Hashtable arg0 = new Hashtable () {
				{ "target", click1 },
				{ "obj", this },
				{ "chat", chat2},
				{ "clickFlag", "SANPO_CLICKED"}
			};

			Hashtable arg1 = new Hashtable () {
				{ "target", click2 },
				{ "obj", this }
			};

			// arg3 holds no target or obj entries, only type, local and xPos; "Local" + 1 gives
			// Local1 at x 0.
			Hashtable arg3 = new Hashtable () {
				{ "type", Util.ChangeAreaType.local },
				{ "local", "Local" + 1 }, 
				{ "xPos", 0f }
			};

			Hashtable arg4 = new Hashtable () {
				{ "target", click5 },
				{ "obj", this },
				{ "chat", chatRumi},
				{ "clickFlag", "RUMI_CLICKED"}
			};

			// arg5 is the only table with itemID and mob; its GET_HANDKERCHIEF clickFlag is the
			// flag OnView tests to skip the handkerchief setup on later views.
			Hashtable arg5 = new Hashtable () {
				{ "target", click6 },
				{ "obj", this },
				{ "itemID", "handkerchief"},
				{ "mob", handkerchiefMob },
				{ "clickFlag", "GET_HANDKERCHIEF"}
			};

			// There is no click3 field; click4 is the area change to Local1.
			click1.SetKey (this, new NormalAction (arg0));
			click2.SetKey (this, new NormalAction (arg1));
			click4.SetKey (this, new ChangeAreaAction (arg3));
			click5.SetKey (this, new NormalAction (arg4));
			click6.SetKey (this, new GetItemAction (arg5));

			oyaMob.SetKey (this);
			youjoMob.SetKey (this);
			rumiMob.SetKey (this);
			handkerchiefMob.SetKey (this);

			hitomiA.SetKey (this, TachiePosition.RIGHT, 0.5f);
			rumiA.SetKey (this, TachiePosition.RIGHT, 0.5f);
			freePhotoMob.SetKey (this, TachiePosition.CENTER, 0.5f);
		}

		public override void InitOnlyOnce ()
		{
			base.InitOnlyOnce ();

			// 瞳追加
			SingletonMonoBehaviour<MemberManager>.Instance.SetMemberByID ("hitomi_private", string.Empty, true);
			// hitomiA is made visible here and nowhere else in this class.
			hitomiA.VisibleOn(); 

			// アイテム「OmoriA」を持っている
			SingletonMonoBehaviour<ItemManager>.Instance.SetItemByIdWithNoMessage ("omori_a", true);

			// アイテム「おりがみ」を与える
			SingletonMonoBehaviour<ItemManager>.Instance.SetItemByIdWithNoMessage ("origamis", true);
		}

		protected override void OnView ()
		{
			Debug.Log ("LocalMain::OnView()");
			base.OnView ();
			SingletonMonoBehaviour<SoundManager>.Instance.PlayBgm ("sea15loop", 0.3f, false);

			// 蛇を取ってたら出さない。
			if (SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag ("RUMI_CLICKED")) {
			} 
			// 蛇を入手したら蛇を出して、瑠美のクリックを有効化する
			else if (SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag ("FISHERMAN_FOOT")) {
				// Reached only when RUMI_CLICKED is false and FISHERMAN_FOOT is true; once
				// RUMI_CLICKED is set, OnView turns on neither click5 nor rumiMob.
				click5.VisibleOn ();
				rumiMob.VisibleOn ();
			}

			// Empty branch: once GET_HANDKERCHIEF is set, the USE_MATATABI setup below is skipped,
			// so click6 and handkerchiefMob are not turned on again.
			if (SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag ("GET_HANDKERCHIEF")) {
			}
			// またたびを使ったなら、ハンドタオルを出して、洋介クリックを無効化する。
			else if (SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag ("USE_MATATABI")) {
				// Swaps click1 and the oyaMob and youjoMob pair for click6 and handkerchiefMob.
				click1.VisibleOff ();
				oyaMob.VisibleOff ();
				youjoMob.VisibleOff ();
				click6.VisibleOn ();
				handkerchiefMob.VisibleOn ();
			}

			// 散歩したら、左の方向矢印を出す
			if (SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag ("SANPO_CLICKED")) {
				// Same arrow ChatFunc2 sets; repeated here because OnView runs on each later
				// visit.
				SingletonMonoBehaviour<PlaceManager>.Instance.SetLeftArrow (Util.ChangeAreaType.scene, null, "Scene" + 2, null, -320f);
			}

			// Called last, after every arrow change above.
			SingletonMonoBehaviour<PlaceManager>.Instance.CheckArrowsVisible ();
		}

		protected override void OnViewOnlyOnce ()
		{
			// chat1's callback ChatFunc1 is empty, so this chat changes no state.
			base.OnViewOnlyOnce ();

			// 「そして…、ぼく達は10年ぶりに再会したんだ…。」の後、呼ばれる。
			SingletonMonoBehaviour<ChatManager>.Instance.StartChat(chat1);
		}
	}
}
