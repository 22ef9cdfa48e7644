/*
 * Handles a Scene2 close-up where click1 starts as a plain click. Once JOIN_KUMA or UNLOCK_KOYA is
 * set, click1 switches to a DialogAction built on the dialog. The dialog's callback, DialogFunc,
 * changes place to House at x 0, and the return arrow leads back to Main.
 */
using UnityEngine;
using System.Collections;

namespace SixthGame_Coast_Scene2
{
	public class Local1 : LocalBase
	{
		public ClickPoint click1;
		public Dialog dialog;
		
		private DialogAction state1_2;
	
		public Local1 ()
		{
		}
		
		public void DialogFunc ()
		{
			SingletonMonoBehaviour<PlaceManager>.Instance.ChangePlace("House", null, 0f);
		}

		public override void Init ()
		{
			base.Init ();
			
			keyInit = Utils.CreateFlagKey(this, "INIT");
			keyOnView = Utils.CreateFlagKey(this, "ONVIEW");
			
			Hashtable action1 = new Hashtable(){
				{"target", click1},
				{"obj", this},
			};
			
			// The DialogAction and the SetKey call below use the same dialog object, so the stage
			// opens the dialog whose callback is DialogFunc.
			state1_2 = new DialogAction(dialog);
			
			click1.SetKey (this, new NormalAction (action1), state1_2);
			
			dialog.SetKey (this, DialogFunc);
		}

		public override void InitOnlyOnce ()
		{
			base.InitOnlyOnce ();
		}
		
		protected override void OnView ()
		{
			Debug.Log ("LocalMain::OnView()");
			
			base.OnView ();
			
			// Once the bear has joined, or the hut's lock is cut in Local1_1, click1 opens the
			// dialog; before that it is a plain click.
			if (SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag ("JOIN_KUMA") || SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag ("UNLOCK_KOYA")) {
				click1.SetState(state1_2);
			}
			
			SingletonMonoBehaviour<PlaceManager>.Instance.SetReturnArrow(Util.ChangeAreaType.local, null, null, "Main", 320f);
			SingletonMonoBehaviour<PlaceManager>.Instance.CheckArrowsVisible();
		}
		
		protected override void OnViewOnlyOnce ()
		{
			base.OnViewOnlyOnce ();
		}
	}
}
