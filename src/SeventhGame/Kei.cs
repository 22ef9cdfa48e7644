/*
 * Sets up a close-up view whose single click point accepts the item omori_a and answers with the
 * chat useChat1. That chat's callback, UseChatFunc, closes the close-up view and then changes
 * place to Last.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic; // List 用

namespace SeventhGame
{
	public class Kei : KakudaiBase
	{
		// Inspectorで Xform を設定
		public ClickPoint				click1;
		public MobSimple keiMob;
		public MobSimple kei2Mob;

		private ChatState	useChat1;


		//--------------------------------
		// クリック関数
		private void UseChatFunc()
		{	
			// The close-up is closed before the place change is requested, so the view is not left
			// open over the new place.
			SingletonMonoBehaviour<KakudaiManager>.Instance.CloseKakudaiView(false, false);
			SingletonMonoBehaviour<PlaceManager>.Instance.ChangePlace("Last", null, 0f);
		}

		//--------------------------------

		public override void Init()
		{
			base.Init();
			keyInit				= Utils.CreateFlagKey( this, FlagManager.INIT );
			keyOnView			= Utils.CreateFlagKey( this, FlagManager.ONVIEW  );
			// Created before the hashtable below, because the table stores this instance under
			// useChat and would hold null otherwise.
			useChat1				= new ChatState( this, "useChat1", UseChatFunc, null);


			Hashtable	h;
			h = new Hashtable(){
				{ "target", click1},
				{ "obj", this},
				{ "idList", new List<string>{ "omori_a"}},
				{ "useChat", useChat1}
			};
			click1.SetKey( this, new IClickState[]{
				new UseAction(h)
			});
			keiMob.SetKey( this);
			kei2Mob.SetKey( this);
		}
		public override void InitOnlyOnce()
		{
			base.InitOnlyOnce();
		}
		protected override void OnView()
		{
			Debug.Log("hitomi_school::OnView()");
			base.OnView();
		}
		protected override void OnViewOnlyOnce()
		{
			base.OnViewOnlyOnce();
		}
	}
}
