/*
 * Runs the ending of this scene. On the first view chat1 starts, and its callback fades out over
 * three seconds. The fade-out completion handler registered in Init then loads the Seventh_Novel
 * scene. Every view also plays the sea7loop BGM and rechecks arrow visibility.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic; // List 用

namespace SixthGame_Coast2_Scene1
{
	public class LocalMain : LocalBase
	{
		// Inspectorで Xform を設定
		public MobTachie				rumiMob;
		private ChatState	chat1;


		//--------------------------------
		// クリック関数
		public void ChatFunc1()
		{
			SingletonMonoBehaviour<TransitionManager>.Instance.FadeOut(3f, null, 3f);
		}

		public void FadeOutCompFunc()
		{
			SingletonMonoBehaviour<GameManager>.Instance.NextScene("Seventh_Novel");
		}


		//--------------------------------

		public override void Init()
		{
			base.Init();
			keyInit				= Utils.CreateFlagKey( this, FlagManager.INIT );
			keyOnView			= Utils.CreateFlagKey( this, FlagManager.ONVIEW  );
			// Registered in Init so the handler is already in place before ChatFunc1 can start the
			// fade. It is the only path here to NextScene.
			SingletonMonoBehaviour<TransitionManager>.Instance.SetFadeOutCompleteFunc(this.FadeOutCompFunc);

			chat1				= new ChatState( this, "chat1", ChatFunc1, null, true);
			rumiMob.SetKey( this, TachiePosition.CENTER, 1f);
		}
		public override void InitOnlyOnce()
		{
			base.InitOnlyOnce();
		}
		protected override void OnView()
		{
			Debug.Log("LocalMain::OnView()");
			base.OnView();
		SingletonMonoBehaviour<SoundManager>.Instance.PlayBgm("sea7loop", 0.1f);
		SingletonMonoBehaviour<PlaceManager>.Instance.CheckArrowsVisible();
		}
		protected override void OnViewOnlyOnce()
		{
			base.OnViewOnlyOnce();
			SingletonMonoBehaviour<ChatManager>.Instance.StartChat(chat1);
		}
	}
}
