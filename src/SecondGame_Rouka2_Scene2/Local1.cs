/*
 * Runs a close-up view in corridor 2's second scene. Its one click point gives "libraryKey"
 * through a GetItemAction with keyMob and sets the click flag "GET_LIB_KEY". The scene's main view
 * reads that flag to hide its own key. OnView sets only a return arrow to the local view "Main".
 */
using System.Collections;
using UnityEngine;

namespace SecondGame_Rouka2_Scene2 {
	public class Local1 : LocalBase
	{
		
		public ClickPoint click1;
		public MobSimple keyMob;


		public Local1() {}
			

			
		public override void Init() 
		{	
			Debug.Log ("<color = orange> Init() > </color>" + this.name);
			base.Init();


			this.keyInit = Utils.CreateFlagKey(this, "INIT") ;
			this.keyOnView = Utils.CreateFlagKey(this, "ONVIEW");


			Hashtable actionSet1 = new Hashtable() ;
			actionSet1.Add("target", click1);
			actionSet1.Add("obj", this) ;
			actionSet1.Add("itemID", "libraryKey") ;
			actionSet1.Add("mob", keyMob);
			// Set on pickup. LocalMain in this scene checks it in OnView to hide keyMob there.
			actionSet1.Add("clickFlag", "GET_LIB_KEY") ;

			click1.SetKey( this, new GetItemAction(actionSet1));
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

			// A local return to "Main", the view whose clickArea1 opens this one.
			SingletonMonoBehaviour<PlaceManager>.Instance.SetReturnArrow( Util.ChangeAreaType.local,
				null, null, "Main", 0.0f);
			SingletonMonoBehaviour<PlaceManager>.Instance.CheckArrowsVisible();
		}

		protected override void OnViewOnlyOnce()
		{
			base.OnViewOnlyOnce();

		}

	}
}
