/*
 * Runs the library's first view. Init builds the chats and the string-keyed Hashtable action sets,
 * binds them to the click points and mobs, and registers FadeOutCompFunc for the end of a
 * fade-out. Click2 starts on a use action that accepts "book". Using that item runs UseBookFunc,
 * which switches click2 to action2_2, a use action that accepts "keyBook" with chat4, and
 * ChatFunc4 fades out toward "Third_Novel". On the first view chat1 runs ChatFunc1, which starts
 * the tutorial. HatugenFunc stores the spoken text and starts chat2. OnView rebuilds visibility
 * and arrows from the flags on every visit.
 */
using System;
using System.Collections;
using UnityEngine;

namespace SecondGame_Library_Scene1 {
	public class LocalMain : LocalBase
	{

		public ClickPoint click1; // スタート本棚
		public ClickPoint click2; // はつげん本棚
		public ClickPoint click3; // 本棚本体
		public ClickPoint click4; // 本棚本体
		public ClickPoint click5; // 板バリ隠し

		public MobSimple librarianMob;
		public MobSimple booksMob;

		private ChatState chat1;
		private ChatState chat2;
		private ChatState chat3;
		private ChatState chat4;

		/// <summary>
		/// Second state of click2. It is built in Init before click2.SetKey so that it can be
		/// registered there as an extra state, and UseBookFunc later selects it with SetState.
		/// </summary>
		private UseAction action2_2;


		public LocalMain() {}
		
		public void func() {
			Debug.Log (" LocalMain::func ");
		}

		/// <summary>
		/// useFunc of click2's first use action. It swaps click2 to action2_2, so the next accepted
		/// item becomes "keyBook" instead of "book". It needs Init to have run, or action2_2 is
		/// still null.
		/// </summary>
		public void UseBookFunc(){
			click2.SetState(action2_2);
			click2.VisibleOn();
		}

		//初回
		public void ChatFunc1(){
			SingletonMonoBehaviour<Tutorial2Manager>.Instance.HatugenTutorialOn();
		}

		//発言トリガー
		public void ChatFunc2(){
			// Persists the result so that OnView can add the same left arrow on later visits. The
			// arrow is also set here because OnView has already run for the current visit.
			SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag("LIBRARY_HATUGEN_DONE", true);
			//===========================
			SingletonMonoBehaviour<PlaceManager>.Instance.SetLeftArrow( Util.ChangeAreaType.scene,
				null, "Scene2", null, 0.0f);
			// Makes the arrow just set take effect now rather than on the next view.
			SingletonMonoBehaviour<PlaceManager>.Instance.CheckArrowsVisible();
			//================
		}

		public void ChatFunc4(){
			// chat4 is built with this as its function. It starts a fade-out whose completion
			// reaches FadeOutCompFunc through the callback registered in Init.
			SingletonMonoBehaviour<TransitionManager>.Instance.FadeOut(3.0f, null, 2.0f);
		}

		public void FadeOutCompFunc(){
			// Registered in Init with SetFadeOutCompleteFunc, so it runs after ChatFunc4's fade
			// and leaves this scene for "Third_Novel".
			SingletonMonoBehaviour<GameManager>.Instance.NextScene("Third_Novel");
		}


//-----------------------------------------------------------------------------
		public override void Init() 
		{	
			Debug.Log ("<color = orange> Init() > </color>" + this.name);
			base.Init();
			this.keyInit = Utils.CreateFlagKey(this, "INIT") ;
			this.keyOnView = Utils.CreateFlagKey(this, "ONVIEW");

			// The callback has to be in place before any chat can trigger ChatFunc4's fade-out.
			SingletonMonoBehaviour<TransitionManager>.Instance.SetFadeOutCompleteFunc(this.FadeOutCompFunc);

			chat1 = new ChatState(this, "chat1", this.ChatFunc1, null, false);
			chat2 = new ChatState(this, "chat2", this.ChatFunc2, null, false);
			// chat3 has no function but passes click2 as the fourth argument. It is only reached
			// as the useChat of click2's "book" action.
			chat3 = new ChatState(this, "chat3", null, click2 ,false);
			chat4 = new ChatState(this, "chat4", this.ChatFunc4, click2 ,true);

			Hashtable actionSet1 = new Hashtable() ;
			actionSet1.Add("target", click1);
			actionSet1.Add("obj", this) ;
			Hashtable actionSet2 = new Hashtable() ;
			actionSet2.Add("target", click2) ;
			actionSet2.Add("obj", this) ;
			// Only "book" is accepted here. The useFlag name "USE_BOOK_TO_LIB" is the flag that
			// the library's Scene2 OnView reads to switch its click3 to the area-change action.
			actionSet2.Add("idList", new System.Collections.Generic.List<string>(){"book"}) ;
			actionSet2.Add("useFunc", new System.Action(this.UseBookFunc));
			actionSet2.Add("useChat", chat3);
			actionSet2.Add("useFlag", "USE_BOOK_TO_LIB");

			Hashtable actionSet3 = new Hashtable() ;
			actionSet3.Add("target", click2) ;
			actionSet3.Add("obj", this) ;
			actionSet3.Add("idList", new System.Collections.Generic.List<string>(){"keyBook"}) ;
			actionSet3.Add("useChat", chat4);

			Hashtable actionSet4 = new Hashtable() ;
			actionSet4.Add("target", click3) ;
			actionSet4.Add("obj", this) ;


			// Describes a move to local view "Local2" at x 0. It has no target or obj because
			// ChangeAreaAction takes a destination rather than a click point, and click5 uses it.
			Hashtable actionSet5 = new Hashtable() ;
			actionSet5.Add("type", Util.ChangeAreaType.local);
			actionSet5.Add("local", "Local2");
			actionSet5.Add("xPos", 0.0f);

			Hashtable actionSet6 = new Hashtable() ;
			actionSet6.Add("target", click4) ;
			actionSet6.Add("obj", this);
			actionSet6.Add("itemID", "books");
			actionSet6.Add("mob", booksMob);

			action2_2 = new UseAction(actionSet3);

			click1.SetKey( this, new NormalAction(actionSet1) );
			// click2 gets its first use action plus action2_2 as an extra state; the two differ in
			// accepted item and chat.
			click2.SetKey( this, new UseAction(actionSet2), action2_2);
			click3.SetKey( this, new NormalAction(actionSet4));
			click4.SetKey( this, new GetItemAction(actionSet6));
			click5.SetKey( this, new ChangeAreaAction(actionSet5));

			librarianMob.SetKey(this);
			booksMob.SetKey(this);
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


			// RESCUE_LIBRARIAN is set by ChatFunc2 in the library's Scene2. Once it is set, each
			// view shows click2 and the librarian and hides click3 and click5.
			if(SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag("RESCUE_LIBRARIAN")){
				click2.VisibleOn();
				librarianMob.VisibleOn();
				click3.VisibleOff();
				click5.VisibleOff();
			}


			//=========================================
			SingletonMonoBehaviour<PlaceManager>.Instance.SetRightArrow(Util.ChangeAreaType.place,
				"Rouka2", null, null, -220.0f);
			// The left arrow to Scene2 appears only after the spoken-word event has set
			// LIBRARY_HATUGEN_DONE. The right arrow to Rouka2 is always set.
			if(SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag("LIBRARY_HATUGEN_DONE")){
				SingletonMonoBehaviour<PlaceManager>.Instance.SetLeftArrow( Util.ChangeAreaType.scene,
					null, "Scene2", null, 0.0f);
			}
			SingletonMonoBehaviour<PlaceManager>.Instance.CheckArrowsVisible();
			//================
		
		}

		protected override void OnViewOnlyOnce()
		{
			base.OnViewOnlyOnce();
			// Runs only on the first view, so the chat1 → ChatFunc1 tutorial start happens once.
			SingletonMonoBehaviour<ChatManager>.Instance.StartChat(chat1);
		}

		//ここにシーン特有の発言処理 引数 : 発言内容
		//konaukaResult = 呑気な少年を抽出できたか

		public override bool HatugenFunc(string arg, bool konaukaResult = false){
			Debug.Log("::HatugenFunc()");

			// Any text is stored under "LIBRARY_CALL", and chat2 starts whatever the arg or
			// konaukaResult is. Because of that, this override returns true for every input.
			SingletonMonoBehaviour<FlagManager>.Instance.SetKeyWord("LIBRARY_CALL", arg);

			SingletonMonoBehaviour<ChatManager>.Instance.StartChat(chat2);

			return true;
		}

	}
}
