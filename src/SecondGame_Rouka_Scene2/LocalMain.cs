/*
 * Runs the corridor's second-scene main view. The first view starts chat1, built with ChatFunc1,
 * which hides the notice-board click point and shows area1, the way to Rouka2's Scene2. The dog
 * appears once Rouka2's door puzzle has set DOG_APPAIR. Using "dogfood" on it sets USE_DOGFOOD and
 * plays chat2. ChatFunc2 reveals click3 and dropStarMob, from which "caramel" is taken.
 */
using System.Collections;
using UnityEngine;

namespace SecondGame_Rouka_Scene2 {
	public class LocalMain : LocalBase
	{

		public ClickPoint area1;
		public ClickPoint click1; // 掲示板
		public ClickPoint click2; // 犬
		public ClickPoint click3;
		public MobSimple kei_schoolMob;
		public MobAnimeUI dogMob;
		public MobAnimeUI dropStarMob;

		private ChatState chat1;
		private ChatState chat2;


		public LocalMain() {}
		
		//掲示板確認
		public void ChatFunc1(){
			// Until this chat function runs, area1 stays unavailable, so the way to Rouka2 depends
			// on reading the board.
			click1.VisibleOff();
			area1.VisibleOn();
		}

		public void ChatFunc2(){
			// The star is shown and animated together with click3, so the caramel pickup becomes
			// clickable at the same moment.
			click3.VisibleOn();
			dropStarMob.VisibleOn();
			dropStarMob.SetState(0, "animation", true, false, false);
		}
			
		public override void Init() 
		{	
			Debug.Log ("<color = orange> Init() > </color>" + this.name);
			base.Init();


			this.keyInit = Utils.CreateFlagKey(this, "INIT") ;
			this.keyOnView = Utils.CreateFlagKey(this, "ONVIEW");

			chat1 = new ChatState(this, "chat1", this.ChatFunc1, null, false);
			chat2 = new ChatState(this, "chat2", this.ChatFunc2, null, false);

			Hashtable actionSet1 = new Hashtable() ;
			actionSet1.Add("type", Util.ChangeAreaType.place) ;
			actionSet1.Add("place", "Rouka2") ;
			actionSet1.Add("scene", "Scene2") ;
			actionSet1.Add("xPos", 0.0f) ;


			Hashtable actionSet2 = new Hashtable() ;
			actionSet2.Add("target", click1);
			actionSet2.Add("obj", this) ;
			Hashtable actionSet3 = new Hashtable() ;
			actionSet3.Add("target", click2);
			actionSet3.Add("obj", this) ;
			// Only "dogfood" is accepted. The useFlag USE_DOGFOOD then decides which OnView branch
			// runs on later visits.
			actionSet3.Add("idList", new System.Collections.Generic.List<string>(){"dogfood"});
			actionSet3.Add("useChat", chat2);
			actionSet3.Add("useFlag", "USE_DOGFOOD");
			Hashtable actionSet4 = new Hashtable() ;
			actionSet4.Add("target", click3);
			actionSet4.Add("obj", this) ;
			actionSet4.Add("itemID", "caramel");
			// The pickup's mob is dropStarMob, the same mob ChatFunc2 shows.
			actionSet4.Add("mob", dropStarMob);

			area1.SetKey( this, new ChangeAreaAction(actionSet1) );
			click1.SetKey( this, new NormalAction(actionSet2));
			click2.SetKey( this, new UseAction(actionSet3));
			click3.SetKey( this, new GetItemAction(actionSet4));

			kei_schoolMob.SetKey(this);
			dogMob.SetKey(this);
			dropStarMob.SetKey(this);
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

			// Once dogfood has been used, OnView makes no changes here. The dog is switched on
			// only while DOG_APPAIR is set and USE_DOGFOOD is not.
			if(SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag("USE_DOGFOOD")){
				
			}else if(SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag("DOG_APPAIR")){
				click2.VisibleOn();
				dogMob.VisibleOn();
				dogMob.SetState(0, "normal", true, false, false);
			}


			//=========================================
			SingletonMonoBehaviour<PlaceManager>.Instance.SetLeftArrow( Util.ChangeAreaType.scene,
				null, "Scene1", null, 0.0f);

			SingletonMonoBehaviour<PlaceManager>.Instance.CheckArrowsVisible();
			//================
		}

		protected override void OnViewOnlyOnce()
		{
			base.OnViewOnlyOnce();

			// Runs only on the first view, so the board chat and the reveal of area1 happen once.
			SingletonMonoBehaviour<ChatManager>.Instance.StartChat(chat1);
		}

	}
}
