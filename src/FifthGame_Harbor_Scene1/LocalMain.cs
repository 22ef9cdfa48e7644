/*
 * Runs the harbor's main view. Here click1 moves through three stages: using omori_a, a plain
 * click, then a click that plays chat2. click2 leads into the Local1_1 close-up. Chat callbacks
 * reveal click2 or open the two-choice panel, and the select chats swap stick_a for stick_b.
 * OnView takes a single branch from story flags checked in priority order, then sets the return
 * arrow to Coast Scene2.
 */
using UnityEngine;
using System.Collections;

namespace FifthGame_Harbor_Scene1
{
	public class LocalMain : LocalBase
	{
		public ClickPoint click1;
		public ClickPoint click2;
		
		public MobSimple kumaMob;
		public MobSimple kumaMob2;
		public MobTachie kumaMobTachi;
		public SelectPanel2taku select2taku;
		
		private ChatState chat1;
		private ChatState chat2;
		
		private ChatState selectChat1;
		private ChatState selectChat2;
		
		private NormalAction state1_2;
		private NormalAction state1_3;
		
		public LocalMain ()
		{
		}
		
		/// <summary>
		/// 会話終了後に実行
		/// </summary>
		public void chatFuncSelect1 () 
		{
			// Replaces stick_a with stick_b in the items and reveals click2, the way into
			// Local1_1.
			SingletonMonoBehaviour<ItemManager>.Instance.ChangeInfo("stick_a", "stick_b");
			click2.VisibleOn();
		}
		
		/// <summary>
		/// 会話終了後に実行
		/// </summary>
		public void ChatFunc1 () 
		{
			click2.VisibleOn();
		}
		/// <summary>
		/// 会話終了後に実行
		/// </summary>
		public void ChatFunc2 () 
		{
			// Opens the two-choice panel, whose answers lead to selectChat1 or selectChat2 as
			// bound in Init.
			select2taku.VisibleOn();
		}
		
		/// <summary>
		/// マウスクリック時に実行
		/// </summary>
		public void ClickFunc1 () 
		{
			// Hides the second bear mob and click1 together when the final stage is clicked.
			kumaMob2.VisibleOff();
			click1.VisibleOff();
		}
		
		public override void Init ()
		{
			base.Init ();
			
			keyInit = Utils.CreateFlagKey(this, "INIT");
			keyOnView = Utils.CreateFlagKey(this, "ONVIEW");
			chat1 = new ChatState(this, "chat1", ChatFunc1, null, false);
			chat2 = new ChatState(this, "chat2", ChatFunc2, null, false);
			selectChat1 = new ChatState(this, "selectChat1", chatFuncSelect1, null, false);
			selectChat2 = new ChatState(this, "selectChat2", chatFuncSelect1, null, false);
			
			Hashtable action1 = new Hashtable(){
				{"type", Util.ChangeAreaType.local},
				{"local", "Local1_1"},
				{"xPos", 0f},
			};
			
			// The first stage has only a useChat, so chat1, which reveals click2, plays after
			// omori_a is used.
			Hashtable useAction1 = new Hashtable(){
				{"target", click1},
				{"obj", this},
				{"idList", new System.Collections.Generic.List<string>(){"omori_a"}},
				{"useChat", chat1},
			};
			Hashtable action2 = new Hashtable(){
				{"target", click1},
				{"obj", this},
			};
			// In the final stage, a click runs ClickFunc1 and chat2 and carries LAST_KUMA_CLICKED,
			// which Local1_1 and this OnView both check.
			Hashtable action3 = new Hashtable(){
				{"target", click1},
				{"obj", this},
				{"chat", chat2},
				{"clickFunc", new System.Action(ClickFunc1)},
				{"clickFlag", "LAST_KUMA_CLICKED"},
			};
			
			state1_2 = new NormalAction(action2);
			state1_3 = new NormalAction(action3);
			
			click1.SetKey (this, new UseAction (useAction1), state1_2, state1_3);
			click2.SetKey (this, new ChangeAreaAction (action1));
			
			kumaMob.SetKey (this);
			kumaMob2.SetKey (this);
			kumaMobTachi.SetKey (this, TachiePosition.CENTER, 0.5f);
			select2taku.SetKey (this, selectChat1, selectChat2);
			
		}

		public override void InitOnlyOnce ()
		{
			base.InitOnlyOnce ();
		}
		
		protected override void OnView ()
		{
			Debug.Log ("LocalMain::OnView()");
			
			base.OnView ();
			
			SingletonMonoBehaviour<SoundManager>.Instance.PlayBgm("sea7loop", 0.5f, false);
			
			// The flags are tested from the latest story state to the earliest. For example, with
			// both FISHERMAN_FOOT and RUMI_RUNAWAY set, only the RUMI_RUNAWAY branch runs: it
			// shows kumaMob2 and puts click1 on its final stage. With no flag set, nothing here
			// changes.
			if (SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag ("USE_HANDKERCHIED_FISH")) {
				click2.VisibleOff();
			} else if (SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag ("LAST_KUMA_CLICKED")) {
				click2.VisibleOn();
			} else if (SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag ("RUMI_RUNAWAY")) {
				kumaMob2.VisibleOn();
				click1.SetState(state1_3);
				kumaMob.VisibleOff();
				click2.VisibleOff();
			} else if (SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag ("FISHERMAN_FOOT")) {
				click2.VisibleOff();
				click1.SetState(state1_2);
				click1.VisibleOn();
			}
			
			SingletonMonoBehaviour<PlaceManager>.Instance.SetReturnArrow(Util.ChangeAreaType.place, "Coast", "Scene2", null, -200f);
			SingletonMonoBehaviour<PlaceManager>.Instance.CheckArrowsVisible();
		}
		
		protected override void OnViewOnlyOnce ()
		{
			base.OnViewOnlyOnce ();
		}
	}
}
