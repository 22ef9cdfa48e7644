/*
 * Runs corridor 2's second-scene main view. area1 changes place to "Rouka" Scene2, and clickArea1
 * opens the local view "Local1", where the key is picked up. OnView hides this view's keyMob once
 * GET_LIB_KEY is set and sets a left arrow to Scene1 at x -320. The first view starts chat1.
 */
using System.Collections;
using UnityEngine;

namespace SecondGame_Rouka2_Scene2 {
	public class LocalMain : LocalBase
	{
		public ClickPoint area1;
		public ClickPoint clickArea1; // 掃除ロッカー
		public MobSimple keyMob;

		private ChatState chat1;
		private ChatState chat2;


		public LocalMain() {}
		
		public void func() {
			Debug.Log (" LocalMain::func ");
		}
		
		public void ClickFunc2(){
			Debug.Log (" ClickFunc2");
		}


			
		public override void Init() 
		{	
			Debug.Log ("<color = orange> Init() > </color>" + this.name);
			base.Init();
			this.keyInit = Utils.CreateFlagKey(this, "INIT") ;
			this.keyOnView = Utils.CreateFlagKey(this, "ONVIEW");


			Hashtable actionSet1 = new Hashtable() ;
			// Changes place to "Rouka" and names the scene "Scene2" as well, unlike the local-view
			// change below.
			actionSet1.Add("type", Util.ChangeAreaType.place) ;
			actionSet1.Add("place", "Rouka") ;
			actionSet1.Add("scene", "Scene2") ;
			actionSet1.Add("xPos", 0.0f) ;

			Hashtable actionSet2 = new Hashtable() ;
			actionSet2.Add("type", Util.ChangeAreaType.local);
			actionSet2.Add("local", "Local1");
			actionSet2.Add("xPos", 0.0f);

			area1.SetKey( this, new ChangeAreaAction(actionSet1) );
			clickArea1.SetKey( this, new ChangeAreaAction(actionSet2));
			keyMob.SetKey(this);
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

			// GET_LIB_KEY is set by Local1's pickup. The check runs on every view, so returning
			// from Local1 hides the key here.
			if(SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag("GET_LIB_KEY")){
				keyMob.VisibleOff();
			}
			//=========================================
			SingletonMonoBehaviour<PlaceManager>.Instance.SetLeftArrow( Util.ChangeAreaType.scene,
				null, "Scene1", null, -320.0f);
			
			SingletonMonoBehaviour<PlaceManager>.Instance.CheckArrowsVisible();
			//================
		}

		protected override void OnViewOnlyOnce()
		{
			base.OnViewOnlyOnce();

			SingletonMonoBehaviour<ChatManager>.Instance.StartChat(chat1);
		}

	}
}
