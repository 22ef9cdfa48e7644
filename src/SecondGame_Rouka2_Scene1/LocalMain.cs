/*
 * Runs the door puzzle in corridor 2's first view. Using "libraryKey" on click3 runs UseFunc1,
 * which puts click1 and click2 into JunbanClickAction states. Each click plays a door animation on
 * doorMob and carries a jcID ("lo", "lc", "ro", "rc") together with one shared JunbanObserver. The
 * observer holds the required order and DoorNazoEndFunc, which shows the dog and starts chat1,
 * which sets DOG_APPAIR for the corridor's Scene2. Door animation-end callbacks reassign click1
 * and click2 states and area1 visibility to match the doors. Using the cutter hides the poster and
 * lets click4 accept clear sheets.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace SecondGame_Rouka2_Scene1 {
	public class LocalMain : LocalBase
	{

		public ClickPoint click1; // 左
		public ClickPoint click2; // 右
		public ClickPoint click3; // カギ穴
		public ClickPoint click4;
		public ClickPoint area1;

		public MobAnimeUI doorMob;
		public MobAnimeUI dogMob;
		public MobSimple posterMob;
		public MobSimple clearSheet_aMob;
		public MobSimple clearSheet_bMob;

		private ChatState chat1;

		/// <summary>
		/// Shared by all four door actions and cleared on each OnView.
		/// </summary>
		private JunbanObserver observer;

		/// <summary>
		/// click1 switches between stateOpenLeft and stateCloseRight, and click2 between
		/// stateOpenRight and stateCloseLeft.
		/// </summary>
		private JunbanClickAction stateOpenLeft;
		private JunbanClickAction stateOpenRight;
		private JunbanClickAction stateCloseLeft;
		private JunbanClickAction stateCloseRight;

		private UseAction state4_2;
		private NormalAction state4_3;


		public LocalMain() {}


			
		//鍵を使った扉の開け閉め処理
		public void UseFunc1(){
			// useFunc of the key action. It arms both doors with their open actions, so no door
			// action is active before the key is used.
			click1.SetState(stateOpenLeft);
			click2.SetState(stateOpenRight);
		}

		public void UseCutterFunc(){

			posterMob.VisibleOff();
			SingletonMonoBehaviour<SoundManager>.Instance.PlaySe("paper_a", 1.0f, -1);
			// After the poster is cut, click4 moves to the clear-sheet use action.
			click4.SetState(state4_2);
		}

		public void UseClearSheetFunc(){
			// state4_2 accepts both sheets, and the used item's ID picks which overlay to show.
			// Any other ID shows nothing.
			string id = SingletonMonoBehaviour<ItemManager>.Instance.currentUsedItemID;
			if(id == "clearSheet_a"){
				clearSheet_aMob.VisibleOn();
			}
			if(id == "clearSheet_b"){
				clearSheet_bMob.VisibleOn();
			}
		}

		public void ChatFunc1(){
			// chat1's function. The corridor's Scene2 OnView shows the dog while this flag is set
			// and USE_DOGFOOD is not.
			SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag("DOG_APPAIR", true);
		}

			
		//===============================================================
		//開閉先をセット

		public void OpenLeft(){
			Debug.Log("OpenLeft");
			// The left-door animations use 1 as the first argument and the right-door animations
			// use 0. The name string is also the key into the animation-end table from Init.
			doorMob.SetState(1, "OpenLeft", false, true, false);
		}
		public void CloseLeft(){
			Debug.Log("CloseLeft");
			doorMob.SetState(1, "CloseLeft", false, true, false);
		}
		public void OpenRight(){
			Debug.Log("OpenRight");
			doorMob.SetState(0, "OpenRight", false, true, false);
		}
		public void CloseRight(){
			Debug.Log("CloseRight");
			doorMob.SetState(0, "CloseRight", false, true, false);
		}
		//=================================================
		public void OpenLeftDoorAnimeEnd(){
			Debug.Log("OpenLeftDoorAnimeEnd");
			// With the left door open, click1 is hidden and area1, the way into the library,
			// becomes reachable.
			click1.VisibleOff();
			area1.VisibleOn();
		}
		public void CloseLeftDoorAnimeEnd(){
			Debug.Log("CloseLeftDoorAnimeEnd");
			click2.VisibleOff();
		}

		/// <summary>
		/// If click1 is hidden, the left door is open, so click2 becomes its closer. Otherwise
		/// click2 is hidden. In either case click1 becomes the right-door closer and area1 is
		/// hidden. For example, from both doors closed after the key, "ro" finds click1 visible,
		/// hides click2, and leaves click1 on stateCloseRight.
		/// </summary>
		public void OpenRightDoorAnimeEnd(){
			Debug.Log("OpenRightDoorAnimeEnd");
			if(!click1.IsVisible()){
				click2.SetState(stateCloseLeft);
			}else{
				click2.VisibleOff();
			}
			click1.VisibleOn();
			click1.SetState(stateCloseRight);
			area1.VisibleOff();
		}
		/// <summary>
		/// Continuing that example, "rc" finds click2 hidden, so click1 returns to stateOpenLeft
		/// and click2 is shown again as stateOpenRight. If click2 were visible, the left door is
		/// treated as open: click1 is hidden and area1 is shown.
		/// </summary>
		public void CloseRightDoorAnimeEnd(){
			Debug.Log("CloseRightDoorAnimeEnd");
			if(!click2.IsVisible()){
				click1.SetState(stateOpenLeft);
			}else{
				click1.VisibleOff();
				area1.VisibleOn();
			}
			click2.VisibleOn();
			click2.SetState(stateOpenRight);
		}




		/// <summary>
		/// endFunc of the observer, called when the door sequence is solved.
		/// </summary>
		public void DoorNazoEndFunc(){
			Debug.Log("正解！！");
			dogMob.VisibleOn();
			dogMob.SetState(0, "normal", true, false, false);
			SingletonMonoBehaviour<ChatManager>.Instance.StartChat(chat1);
		}

//-------------------------------------------------------------------------------------------

		public override void Init() 
		{	
			Debug.Log ("<color = orange> Init() > </color>" + this.name);
			base.Init();

			this.keyInit = Utils.CreateFlagKey(this, "INIT") ;
			this.keyOnView = Utils.CreateFlagKey(this, "ONVIEW");

			chat1 = new ChatState(this, "chat1", this.ChatFunc1, dogMob, false);

			//==============Click-1 Action Set==========================
			Hashtable actionSet1 = new Hashtable() ;
			actionSet1.Add("target", click1);
			actionSet1.Add("obj", this) ;
			Hashtable actionSet2 = new Hashtable() ;
			actionSet2.Add("target", click2);
			actionSet2.Add("obj", this) ;
			//=======================================================
			Hashtable actionSet3 = new Hashtable() ;
			actionSet3.Add("keyName", "junbanDoorClick");
			actionSet3.Add("obj", this);
			// Required click order for the puzzle, given as the jcID values of the four door
			// actions: right open, right close, left open, right open, right close, right open,
			// left close.
			actionSet3.Add("idList", new System.Collections.Generic.List<string>(){
				"ro", "rc", "lo", "ro", "rc", "ro", "lc"
			});
			actionSet3.Add("endFunc", new System.Action(this.DoorNazoEndFunc));

			observer = new JunbanObserver(actionSet3);

			Hashtable actionSet4 = new Hashtable() ;
			actionSet4.Add("type", Util.ChangeAreaType.place);
			actionSet4.Add("place", "Library");
			actionSet4.Add("xPos", -320.0f) ;

			Hashtable actionSet5 = new Hashtable() ;
			actionSet5.Add("target", click1);
			actionSet5.Add("obj", this) ;
			actionSet5.Add("clickFunc", new System.Action(this.OpenLeft));
			actionSet5.Add("jcID", "lo");
			actionSet5.Add("observer", observer);

			Hashtable actionSet6 = new Hashtable() ;
			actionSet6.Add("target", click2);
			actionSet6.Add("obj", this) ;
			actionSet6.Add("clickFunc", new System.Action(this.CloseLeft));
			actionSet6.Add("jcID", "lc");
			actionSet6.Add("observer", observer);

			Hashtable actionSet7 = new Hashtable() ;
			actionSet7.Add("target", click2);
			actionSet7.Add("obj", this) ;
			actionSet7.Add("clickFunc", new System.Action(this.OpenRight));
			actionSet7.Add("jcID", "ro");
			actionSet7.Add("observer", observer);

			Hashtable actionSet8 = new Hashtable() ;
			actionSet8.Add("target", click1);
			actionSet8.Add("obj", this) ;
			actionSet8.Add("clickFunc", new System.Action(this.CloseRight));
			actionSet8.Add("jcID", "rc");
			actionSet8.Add("observer", observer);

			Hashtable actionSet9 = new Hashtable() ;
			actionSet9.Add("target", click3);
			actionSet9.Add("obj", this) ;
			actionSet9.Add("idList", new System.Collections.Generic.List<string>(){"libraryKey"}) ;
			actionSet9.Add("useFunc", new System.Action(this.UseFunc1));
			actionSet9.Add("useSound", "lock1");
			Hashtable actionSet10 = new Hashtable() ;
			actionSet10.Add("target", click4) ;
			actionSet10.Add("obj", this) ;
			actionSet10.Add("idList", new System.Collections.Generic.List<string>(){"cutter"});
			actionSet10.Add("useFunc", new System.Action(this.UseCutterFunc)) ;
			actionSet10.Add("useSound", "cutter");
			// Both click4 use actions set leaveTarget to true.
			actionSet10.Add("leaveTarget", true);
			Hashtable actionSet11 = new Hashtable() ;
			actionSet11.Add("target", click4) ;
			actionSet11.Add("obj", this) ;
			actionSet11.Add("idList", new System.Collections.Generic.List<string>(){"clearSheet_a", "clearSheet_b"});
			actionSet11.Add("useFunc", new System.Action(this.UseClearSheetFunc)) ;
			actionSet11.Add("useSound", "book1");
			actionSet11.Add("leaveTarget", true);

			// Each door animation name maps to the callback that resets click states after it
			// ends.
			Dictionary<string, System.Action> onAnimeEndFunc = 
				new Dictionary <string, System.Action> {
				{"OpenLeft", this.OpenLeftDoorAnimeEnd},
				{"CloseLeft", this.CloseLeftDoorAnimeEnd},
				{"OpenRight", this.OpenRightDoorAnimeEnd},
				{"CloseRight", this.CloseRightDoorAnimeEnd}
			};

			//左右が閉じた状態
			stateOpenLeft = new JunbanClickAction(actionSet5);
			stateCloseLeft = new JunbanClickAction(actionSet6);
			stateOpenRight = new JunbanClickAction(actionSet7);
			stateCloseRight = new JunbanClickAction(actionSet8);
			state4_2 = new UseAction(actionSet11);
			//===================================================

			click1.SetKey( this, new NormalAction(actionSet1), stateOpenLeft, stateCloseRight );
			click2.SetKey( this, new NormalAction(actionSet2), stateOpenRight, stateCloseLeft);
			click3.SetKey( this, new UseAction(actionSet9));
			click4.SetKey( this, new UseAction(actionSet10), state4_2);
			// area1 changes place to "Library" at x -320 and is shown only while the left door is
			// open.
			area1.SetKey( this, new ChangeAreaAction(actionSet4) );

			doorMob.SetKey(this, onAnimeEndFunc);
			dogMob.SetKey(this);
			posterMob.SetKey(this);
			clearSheet_aMob.SetKey(this);
			clearSheet_bMob.SetKey(this);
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

			// The shared observer is cleared on every view, before any door click of that visit
			// feeds it.
			observer.Clear();

			//=========================================
			SingletonMonoBehaviour<PlaceManager>.Instance.SetRightArrow( Util.ChangeAreaType.scene,
				null, "Scene2", null, 0.0f);

			SingletonMonoBehaviour<PlaceManager>.Instance.CheckArrowsVisible();
			//================
		}

		protected override void OnViewOnlyOnce()
		{
			base.OnViewOnlyOnce();
		}

	}
}
