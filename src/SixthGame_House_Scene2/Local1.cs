/*
 * Holds the small hammer. Its one click point is a GetItemAction for smallHammer with
 * smallHammerMob as its mob, and Local2 of the first house scene accepts that item on click2. Each
 * view stops the BGM, sets a return arrow to Main and rechecks the arrows; the first view calls
 * KonaukaReturn.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic; // List 用

namespace SixthGame_House_Scene2
{
	public class Local1 : LocalBase
	{
		// Inspectorで Xform を設定
		public ClickPoint				click1;
		public MobSimple				smallHammerMob;
		private ChatState	chat1;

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
			chat1				= new ChatState( this, "chat1", null, null);

			Hashtable	h;
			h = new Hashtable(){
				{ "target", click1},
				{ "obj", this},
				{ "itemID", "smallHammer"},
				{ "mob", smallHammerMob},
			};
			// The state list has a single entry, and nothing in this file calls SetState on
			// click1.
			click1.SetKey( this, new IClickState[]{new GetItemAction(h)});
			smallHammerMob.SetKey( this);
		}
		public override void InitOnlyOnce()
		{
			base.InitOnlyOnce();
		}
		protected override void OnView()
		{
			Debug.Log("LocalMain::OnView()");
			base.OnView();
			SingletonMonoBehaviour<SoundManager>.Instance.StopBgm();
			SingletonMonoBehaviour<PlaceManager>.Instance.SetReturnArrow(Util.ChangeAreaType.local, null, null, "Main", 0);
			SingletonMonoBehaviour<PlaceManager>.Instance.CheckArrowsVisible();
		}
		protected override void OnViewOnlyOnce()
		{
			base.OnViewOnlyOnce();
			SingletonMonoBehaviour<KonaukaManager>.Instance.KonaukaReturn();
		}
	}
}
