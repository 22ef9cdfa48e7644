/*
 * Landavan Scene3 in the third game. Its first view plays chat1, and click1 accepts the bin_b item
 * through a UseAction whose useChat1 callback fades the screen out over three seconds. The
 * fade-out completion handler registered with TransitionManager in Init then loads the Eyecatch1
 * scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


using UnityEngine;
using UnityEngine.UI;

namespace ThirdGame_Landavan_Scene3
{
	public class LocalMain : LocalBase
	{
		public ClickPoint click1;
		public MobSimple rumiMob;
		public MobTachie rumiTachiMob;
		public MobTachie freeMobT;

		ChatState chat1;
		ChatState useChat1;

		public LocalMain()
		{
		}


		public void ChatFunc1 ()
		{
		}



		public void UseChatFunc1 ()
		{
			// The fade-out gets no callback of its own; the scene change is left to
			// FadeOutCompFunc, which is registered in Init.
			SingletonMonoBehaviour<TransitionManager>.Instance.FadeOut (3.0f, null, 3.0f);
		}

		public void FadeOutCompFunc ()
		{
			SingletonMonoBehaviour<GameManager>.Instance.NextScene ("Eyecatch1");
		}

		public override void Init ()
		{
			base.Init ();

			keyInit = Utils.CreateFlagKey (this, "INIT");
			keyOnView = Utils.CreateFlagKey (this, "ONVIEW");

			SingletonMonoBehaviour<TransitionManager>.Instance.SetFadeOutCompleteFunc (FadeOutCompFunc);

			chat1 = new ChatState (this, "chat1", ChatFunc1,null,false);
			useChat1 = new ChatState (this, "useChat1", UseChatFunc1,null,false);

			Hashtable h1;
			h1 = new Hashtable ();
			h1.Add ("target", click1);
			h1.Add ("obj", this);
			h1.Add ("idList", new List<string>(new string[]{ "bin_b" }));
			h1.Add ("useChat", useChat1);

			click1.SetKey (this, new UseAction (h1) );

			rumiMob.SetKey (this);
			// rumiTachiMob is placed RIGHT and freeMobT CENTER, each passed 0.5f.
			rumiTachiMob.SetKey (this, TachiePosition.RIGHT, 0.5f);
			freeMobT.SetKey (this, TachiePosition.CENTER, 0.5f);
		}

		public override void InitOnlyOnce ()
		{
			base.InitOnlyOnce ();
		}


		protected override void OnView()
		{
			Debug.Log ("LocalMain::OnView()");
			base.OnView ();

			// This left arrow names both Scene1 and the local Local3 as its target, while the
			// other arrows in these views pass null for the local.
			SingletonMonoBehaviour<PlaceManager>.Instance.SetLeftArrow(Util.ChangeAreaType.scene ,  null ,"Scene1", "Local3", 0 );
			SingletonMonoBehaviour<PlaceManager>.Instance.CheckArrowsVisible();
		}

		protected override void OnViewOnlyOnce()
		{
			base.OnViewOnlyOnce ();

			SingletonMonoBehaviour<ChatManager>.Instance.StartChat (chat1);
		}
	}
}
