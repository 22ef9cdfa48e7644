/*
 * The room view that closes this chapter. Its first view fades fadeMob out over two seconds, and
 * that fade's callback starts chat1, which opens a three-choice panel. Every choice chat reopens
 * the panel, and the panel's completion callback starts chat2. chat2 calls the TransitionManager
 * fade-out with no callback of its own, so Fifth_Novel is loaded by the completion handler
 * registered in Init.
 */
using UnityEngine;


namespace FourthGame_MyRoom2_Scene1
{
	public class LocalMain : LocalBase
	{
		public SelectPanel3zen selectPanel;
		public MobFade         fadeMob;
		public MobTachie       keiGrimMob;

		ChatState chat1;
		ChatState chat2;

		ChatState selectChat1;
		ChatState selectChat2;
		ChatState selectChat3;

		public LocalMain ()
		{
		}


		public void OnCompFadeOut ()
		{
			SingletonMonoBehaviour<ChatManager>.Instance.StartChat (chat1);
		}


		public void ChatFunc1 ()
		{
			selectPanel.VisibleOn ();
		}

		public void ChatFunc2 ()
		{
			// A null callback is passed here; moving on to the next scene is left to
			// FadeOutCompFunc.
			SingletonMonoBehaviour<TransitionManager>.Instance.FadeOut (5.0f, null, 2.0f);
		}

		public void FadeOutCompFunc ()
		{
			SingletonMonoBehaviour<GameManager>.Instance.NextScene ("Fifth_Novel");
		}

		/// <summary>
		/// All three choice chats share this callback and bring the panel back; moving on to chat2
		/// is left to SelectCompFunc.
		/// </summary>
		public void SelectChatFunc ()
		{
			selectPanel.VisibleOn ();
		}

		public void SelectCompFunc ()
		{
			SingletonMonoBehaviour<ChatManager>.Instance.StartChat (chat2);
		}

		public override void Init ()
		{
			base.Init ();

			keyInit = Utils.CreateFlagKey (this, "INIT");
			keyOnView = Utils.CreateFlagKey (this, "ONVIEW");

			// The handler is registered in Init, ahead of any chat, so it is in place before
			// ChatFunc2 can start the fade.
			SingletonMonoBehaviour<TransitionManager>.Instance.SetFadeOutCompleteFunc (FadeOutCompFunc);

			chat1 = new ChatState (this, "chat1", ChatFunc1,null,false);
			chat2 = new ChatState (this, "chat2", ChatFunc2,null,false);

			selectChat1 = new ChatState (this, "selectChat1",SelectChatFunc,null,false);
			selectChat2 = new ChatState (this, "selectChat2",SelectChatFunc,null,false);
			selectChat3 = new ChatState (this, "selectChat3",SelectChatFunc,null,false);

			selectPanel.SetKey (this, selectChat1,selectChat2,selectChat3, SelectCompFunc);
			fadeMob.SetKey (this, 2.0f, OnCompFadeOut);

			keiGrimMob.SetKey (this, TachiePosition.CENTER);
		}

		public override void InitOnlyOnce ()
		{
			base.InitOnlyOnce ();


		}


		protected override void OnView ()
		{
			Debug.Log ("LocalMain::OnView()");
			base.OnView ();



			SingletonMonoBehaviour<PlaceManager>.Instance.CheckArrowsVisible();
		}

		protected override void OnViewOnlyOnce ()
		{
			base.OnViewOnlyOnce ();

			fadeMob.FadeOut ();
		}
	}
}
