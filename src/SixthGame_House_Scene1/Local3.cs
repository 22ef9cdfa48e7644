/*
 * Holds the hairpin. Its single click point is a GetItemAction for hairpin with hairPinMob as its
 * mob, and Local1 of this scene accepts that item on click2. Each view sets a return arrow to Main
 * and rechecks the arrows; the first view calls KonaukaReturn.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic; // List 用

namespace SixthGame_House_Scene1
{
	public class Local3 : LocalBase
	{
		// Inspectorで Xform を設定
		public ClickPoint				click1;
		public MobSimple				hairPinMob;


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
				{ "obj", this},
				{ "itemID", "hairpin"},
				{ "mob", hairPinMob}
			};
			click1.SetKey( this, new IClickState[]{new GetItemAction(h)});
			hairPinMob.SetKey( this);
		}
		public override void InitOnlyOnce()
		{
			base.InitOnlyOnce();
		}
		protected override void OnView()
		{
			Debug.Log("LocalMain::OnView()");
			base.OnView();
			SingletonMonoBehaviour<PlaceManager>.Instance.SetReturnArrow(Util.ChangeAreaType.local, null, null, "Main", -280);
			SingletonMonoBehaviour<PlaceManager>.Instance.CheckArrowsVisible();
		}
		protected override void OnViewOnlyOnce()
		{
			base.OnViewOnlyOnce();
			SingletonMonoBehaviour<KonaukaManager>.Instance.KonaukaReturn();
		}
	}
}
