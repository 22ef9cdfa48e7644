/*
 * Runs the library's second view, where click1 moves through three states in order. Its normal
 * action plays chat1, whose ChatFunc switches click1 to action1_2, which accepts "books". Using
 * "books" runs UseShiten1Func, which switches to action1_3, which accepts "mop", and plays
 * "useShiten" on tanakaMob. Using "mop" plays "useMop", and the animation-end table sends that to
 * DanballAnimeCallBack, which starts chat2. chat2's ChatFunc2 sets RESCUE_LIBRARIAN for Scene1 to
 * read. OnView enables areaAction on click3 once Scene1 has set USE_BOOK_TO_LIB.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace SecondGame_Library_Scene2 {
	public class LocalMain : LocalBase
	{

		public ClickPoint click1; // 田中
		public ClickPoint click2; // 図書員
		public ClickPoint click3; // エリア

		public MobAnimeUI tanakaMob;
		public MobSimple librarianMob;
		public MobSimple clearSheetMob;

		private ChatState chat1;
		private ChatState chat2;

		private ChangeAreaAction areaAction;

		/// <summary>
		/// Later states of click1, reached in order: chat1 selects action1_2, and using "books"
		/// selects action1_3.
		/// </summary>
		private UseAction action1_2;
		private UseAction action1_3;


		public LocalMain() {}
		
		public void func() {
			Debug.Log (" LocalMain::func ");
		}
		
		public void ChatFunc(){
			// chat1's function, which moves click1 from its normal action to the "books" use
			// action.
			click1.SetState(action1_2);
		}

		//段バリトリガー
		public void ChatFunc2(){
			// Scene1's OnView reads this flag to show click2 and the librarian and to hide two
			// click points.
			SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag("RESCUE_LIBRARIAN", true);
		}



		public void ClickFunc2(){
			Debug.Log (" ClickFunc2");
		}

		public void UseShiten1Func(){
			click1.SetState(action1_3);
			click1.VisibleOn();
			// The animation name "useShiten" has no entry in the animation-end table built in
			// Init, so no callback follows it.
			tanakaMob.SetState(0, "useShiten", false, true, false);
		}

		public void UsemopFunc(){

			tanakaMob.SetState(0, "useMop", false, true, false);

		}


		/// <summary>
		/// Registered under "useMop" in Init, so it runs when the mop animation ends. It leads to
		/// chat2 and then ChatFunc2.
		/// </summary>
		public void DanballAnimeCallBack(){
			Debug.Log("DanballAnimeCallBack");
			SingletonMonoBehaviour<ChatManager>.Instance.StartChat(chat2);
		}

			
		public override void Init() 
		{	
			Debug.Log ("<color = orange> Init() > </color>" + this.name);
			base.Init();
			this.keyInit = Utils.CreateFlagKey(this, "INIT") ;
			this.keyOnView = Utils.CreateFlagKey(this, "ONVIEW");

			chat1 = new ChatState(this, "chat1", this.ChatFunc, null, false);
			chat2 = new ChatState(this, "chat2", this.ChatFunc2, null, false);

			Hashtable actionSet1 = new Hashtable() ;
			actionSet1.Add("target", click1);
			actionSet1.Add("obj", this) ;
			actionSet1.Add("chat", chat1) ;
			Hashtable actionSet2 = new Hashtable() ;
			actionSet2.Add("target", click1) ;
			actionSet2.Add("obj", this) ;
			actionSet2.Add("idList", new System.Collections.Generic.List<string>(){"books"}) ;
			// The useFlag records "USE_BOOK_ON_LIBRARIAN" when "books" is used on click1.
			actionSet2.Add("useFlag", "USE_BOOK_ON_LIBRARIAN");
			actionSet2.Add("useFunc", new System.Action(this.UseShiten1Func));
			Hashtable actionSet3 = new Hashtable() ;
			actionSet3.Add("target", click1) ;
			actionSet3.Add("obj", this) ;
			actionSet3.Add("idList", new System.Collections.Generic.List<string>(){"mop"}) ;
			actionSet3.Add("useFunc", new System.Action(this.UsemopFunc));

			Hashtable actionSet4 = new Hashtable() ;
			actionSet4.Add("target", click2) ;
			actionSet4.Add("obj", this) ;
			actionSet4.Add("itemID", "clearSheet_b") ;
			actionSet4.Add("mob", clearSheetMob);

			Hashtable actionSet5 = new Hashtable() ;
			actionSet5.Add("target", click3);
			actionSet5.Add("obj", this) ;

			Hashtable actionSet6 = new Hashtable() ;
			actionSet6.Add("type", Util.ChangeAreaType.local);
			actionSet6.Add("local", "Local1");
			actionSet6.Add("xPos", 0.0f);

			// Created here but only applied to click3 in OnView when USE_BOOK_TO_LIB is set. Until
			// then click3 keeps its normal action, which points nowhere.
			areaAction = new ChangeAreaAction(actionSet6);

			action1_2 = new UseAction(actionSet2);
			action1_3 = new UseAction(actionSet3);

			// The first action is active initially. action1_2 and action1_3 are registered as
			// extra states so that SetState can switch to them.
			click1.SetKey( this, new NormalAction(actionSet1), action1_2, action1_3 );
			click2.SetKey( this, new GetItemAction(actionSet4));
			click3.SetKey( this, new NormalAction(actionSet5), areaAction);

			librarianMob.SetKey(this);
			clearSheetMob.SetKey(this);

			// Maps animation names to end callbacks. Only "useMop" has an entry.
			Dictionary<string, System.Action> onAnimeEndFunc = 
				new Dictionary <string, System.Action> {
				{"useMop", this.DanballAnimeCallBack}
			};

			tanakaMob.SetKey(this, onAnimeEndFunc);

		}

		public override void InitOnlyOnce()
		{
			base.InitOnlyOnce();
		}

		private void Update () {

		}
			
		protected override void OnView ()
		{
			Debug.Log ("LocalMain::OnView()");
			base.OnView();

			// Checked on every view, so click3 becomes an area change to "Local1" only after the
			// book was used in Scene1.
			if(SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag("USE_BOOK_TO_LIB")){
				click3.SetState(areaAction);
			}
				

			//=========================================
			SingletonMonoBehaviour<PlaceManager>.Instance.SetRightArrow( Util.ChangeAreaType.scene,
					null, "Scene1", null, 320.0f);

			SingletonMonoBehaviour<PlaceManager>.Instance.CheckArrowsVisible();
			//================
		}

		protected override void OnViewOnlyOnce()
		{
			base.OnViewOnlyOnce();

			// Sets tanakaMob's animation to "normal" once, on the first view.
			tanakaMob.SetState(0, "normal", false, false, false);

		}
	}
}
