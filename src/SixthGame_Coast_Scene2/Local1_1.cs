/*
 * Runs the lock close-up. Using nipper1 on click1 hides the lock mob and moves click1 to a click
 * stage. Clicking that stage sets UNLOCK_KOYA and returns to Local1, where the flag turns click1
 * into the dialog.
 */
using UnityEngine;
using System.Collections;

namespace SixthGame_Coast_Scene2
{
	public class Local1_1 : LocalBase
	{
		public ClickPoint click1;
		
		public MobSimple lockMob;
		
		private ChatState chat1;
		
		private NormalAction state1_2;
	
		public Local1_1 ()
		{
		}
		
		public void UseNipperFunc ()
		{
			lockMob.VisibleOff();
			// Switches stages right away, so the next click on the same point runs ClickFunc2.
			click1.SetState(state1_2);
		}
		
		public void ClickFunc2 ()
		{
			// The flag is set before ChangeLocal so that it is already in place when Local1 is
			// shown.
			SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag ("UNLOCK_KOYA", true);
			SingletonMonoBehaviour<PlaceManager>.Instance.ChangeLocal("Local1", 0f, false);
		}
		
		public void ChatFunc1 ()
		{
			
		}

		public override void Init ()
		{
			base.Init ();
			
			keyInit = Utils.CreateFlagKey(this, "INIT");
			keyOnView = Utils.CreateFlagKey(this, "ONVIEW");
			chat1 = new ChatState(this, "chat1", ChatFunc1, null, false);
			
			Hashtable action1 = new Hashtable(){
				{"target", click1},
				{"obj", this},
				{"idList", new System.Collections.Generic.List<string>(){"nipper1"}},
				{"leaveTarget", true},
				{"useFunc", new System.Action(UseNipperFunc)},
			};
			Hashtable action2 = new Hashtable(){
				{"target", click1},
				{"obj", this},
				{"clickFunc", new System.Action(ClickFunc2)},
			};
			
			state1_2 = new NormalAction(action2);
			
			click1.SetKey (this, new UseAction (action1), state1_2);
			
			lockMob.SetKey (this);
		}

		public override void InitOnlyOnce ()
		{
			base.InitOnlyOnce ();
		}
		
		protected override void OnView ()
		{
			Debug.Log ("LocalMain::OnView()");
			
			base.OnView ();
			
			SingletonMonoBehaviour<PlaceManager>.Instance.SetReturnArrow(Util.ChangeAreaType.local, null, null, "Local1", 0f);
			SingletonMonoBehaviour<PlaceManager>.Instance.CheckArrowsVisible();
		}
		
		protected override void OnViewOnlyOnce ()
		{
			base.OnViewOnlyOnce ();
		}
	}
}
