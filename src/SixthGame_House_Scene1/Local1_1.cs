/*
 * Sets up a close-up reached from Local1 of this scene. Its one click point has only a
 * NormalAction. Each view sets a return arrow to Local1 and rechecks the arrows, and the first
 * view also calls KonaukaReturn.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic; // List 用

namespace SixthGame_House_Scene1
{
	public class Local1_1 : LocalBase
	{
		// Inspectorで Xform を設定
		public ClickPoint				click1;



		//--------------------------------
		// クリック関数
		public void ClickFunc()
		{
		}


		//--------------------------------

		public override void Init()
		{
			base.Init();
			keyInit				= Utils.CreateFlagKey( this, FlagManager.INIT );
			keyOnView			= Utils.CreateFlagKey( this, FlagManager.ONVIEW  );

			Hashtable	h;
			h = new Hashtable(){
				{ "target", click1},
				{ "obj", this}
			};
			click1.SetKey( this, new IClickState[]{new NormalAction(h)});
		}
		public override void InitOnlyOnce()
		{
			base.InitOnlyOnce();
		}
		protected override void OnView()
		{
			Debug.Log("LocalMain::OnView()");
			base.OnView();
			// Targets Local1 rather than Main, matching the ChangeAreaAction in Local1 that leads
			// here.
			SingletonMonoBehaviour<PlaceManager>.Instance.SetReturnArrow(Util.ChangeAreaType.local, null, null, "Local1", 0);
			SingletonMonoBehaviour<PlaceManager>.Instance.CheckArrowsVisible();
		}
		protected override void OnViewOnlyOnce()
		{
			base.OnViewOnlyOnce();
			SingletonMonoBehaviour<KonaukaManager>.Instance.KonaukaReturn();
		}
	}
}
