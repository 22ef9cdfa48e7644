/*
 * Runs the corridor's first-scene main view. area1 changes place to "Classroom" at x -190, and
 * click1 gets a normal action. Every view sets a right arrow to Scene2, and the first view starts
 * chat1.
 */
using System.Collections;
using UnityEngine;

namespace SecondGame_Rouka_Scene1 {
	public class LocalMain : LocalBase
	{

		public ClickPoint area1; // 教室
		public ClickPoint click1;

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
			actionSet1.Add("type", Util.ChangeAreaType.place) ;
			actionSet1.Add("place", "Classroom") ;
			// Sets the x position used on arrival in the classroom view.
			actionSet1.Add("xPos", -190.0f) ;

			Hashtable actionSet2 = new Hashtable() ;
			actionSet2.Add("target", click1);
			actionSet2.Add("obj", this) ;


			area1.SetKey( this, new ChangeAreaAction(actionSet1) );
			// A NormalAction with only target and obj, the same minimal set used for plain click
			// points elsewhere.
			click1.SetKey( this, new NormalAction(actionSet2));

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

			//=========================================
			SingletonMonoBehaviour<PlaceManager>.Instance.SetRightArrow( Util.ChangeAreaType.scene,
				null, "Scene2", null, 0.0f);

			// Applied after the arrow is set so that the right arrow to Scene2 shows on each
			// visit.
			SingletonMonoBehaviour<PlaceManager>.Instance.CheckArrowsVisible();
			//================
		}

		protected override void OnViewOnlyOnce()
		{
			base.OnViewOnlyOnce();

			// Runs only on the first view of this place.
			SingletonMonoBehaviour<ChatManager>.Instance.StartChat(chat1);
		}

	}
}
