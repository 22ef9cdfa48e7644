/*
 * Sets up the main area of Scene4 with a two-state click1: it starts as a plain NormalAction and
 * switches to action1_2 once GENKAN_OPEN is set, which is checked on each view. action1_2 plays
 * door1 and calls ClickFunc1_2, which hides click1 and shows area1, whose ChangeAreaAction moves
 * to place Garden at x 0. click2 gives greenOrigami with origamiMob.
 */
using UnityEngine;
using System.Collections;

namespace FourthGame_Rouka_Scene4
{
	/// <summary>
	/// キー「デフォルト」
	/// ローカル「メイン」
	/// </summary>
	public class LocalMain : LocalBase
	{
		public ClickPoint click1;
		public ClickPoint click2;
		public ClickPoint area1;

		public MobSimple origamiMob;
		private NormalAction action1_2;

		public LocalMain ()
		{
		}

		public void ClickFunc1_2()
		{
			click1.VisibleOff ();
			area1.VisibleOn ();
		}
		
		public override void Init ()
		{
			base.Init ();
			keyInit = Utils.CreateFlagKey (this, "INIT");
			keyOnView = Utils.CreateFlagKey (this, "ONVIEW");

			Hashtable arg0 = new Hashtable () {
				{ "target", click1 },
				{ "obj", this }
			};
			Hashtable arg1 = new Hashtable () {
				{ "target", click1 },
				{ "obj", this },
				{ "clickSound", "door1"},
				{ "clickFunc", new System.Action(ClickFunc1_2)}
			};

			Hashtable arg2 = new Hashtable () {
				{ "target", click2 },
				{ "obj", this },
				{ "itemID", "greenOrigami"},
				{ "mob", origamiMob}
			};

			Hashtable arg3 = new Hashtable () {
				{ "type", Util.ChangeAreaType.place},
				{ "place", "Garden"},
				{ "xPos", 0f}
			};

			// Kept in a field because OnView passes this same instance to click1.SetState.
			action1_2 = new NormalAction(arg1);

			click1.SetKey (this, new NormalAction (arg0), action1_2);
			click2.SetKey (this, new GetItemAction(arg2));
			area1.SetKey (this, new ChangeAreaAction(arg3));

			origamiMob.SetKey (this);
		}

		public override void InitOnlyOnce ()
		{
			base.InitOnlyOnce ();
		}

		protected override void OnView ()
		{
			Debug.Log ("LocalMain::OnView()");
			base.OnView ();
	
			// Checked on every view, so click1 is set to action1_2 whenever the flag is on, even
			// if it is already in that state.
			if(SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag("GENKAN_OPEN")){
				click1.SetState(action1_2);
			}

			SingletonMonoBehaviour<PlaceManager>.Instance.SetReturnArrow (Util.ChangeAreaType.scene, null, "Scene" + 1, null, 0f);
			SingletonMonoBehaviour<PlaceManager>.Instance.CheckArrowsVisible ();
		}

		protected override void OnViewOnlyOnce ()
		{
			base.OnViewOnlyOnce ();
		}
	}
}
