/*
 * The Garden view. Its first view plays chat1, and click1 is bound to a UseAction for origami_a
 * and origami_b that plays the konauka sound, shows chat_useOrigami and sets USE_ORIGAMI_TO_IGYO.
 * The spoken-word check in HatugenFunc succeeds only once that flag is set and HatugenManager
 * accepts the answer, which starts chat_konauka. Its callback opens a two-choice panel. Either
 * choice fades in fadeMob, whose callback changes place to MyRoom2.
 */
using Util;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


namespace FourthGame_Garden_Scene1
{
	public class LocalMain : LocalBase
	{
		public ClickPoint click1;
		public MobSimple kemonoMob;
		public MobParticle kemonoParticle;
		public MobParticleOneShot hitParticle;
		public MobFade fadeMob;
		public MobSimple  vsKemonoMob;
		public MobSimple  keiFinishMob;

		public SelectPanel2taku select2taku;

		ChatState chat1;
		ChatState chat_igyou;
		ChatState chat_useOrigami;
		ChatState chat_konauka;

		ChatState selectChat1;
		ChatState selectChat2;

		NormalAction action1_2;
		UseAction action1_3;

		public LocalMain ()
		{
		}


		public void ChatFunc1 ()
		{
		}

		public void ChatFunc_igyou ()
		{
			// Puts click1 back on the origami UseAction built in Init.
			click1.SetState(action1_3);
		}

		public void ChatFunc_konauka ()
		{
			select2taku.VisibleOn ();
		}

		public void ChatFuncSelect ()
		{
			fadeMob.FadeIn ();
		}

		public void OnCompleteFade ()
		{
			SingletonMonoBehaviour<PlaceManager>.Instance.ChangePlace ("MyRoom2");
		}

		public override void Init ()
		{
			base.Init ();

			keyInit = Utils.CreateFlagKey (this, "INIT");
			keyOnView = Utils.CreateFlagKey (this, "ONVIEW");

			chat1 = new ChatState (this, "chat1", ChatFunc1,null,false);
			chat_igyou = new ChatState (this, "chat_igyou", ChatFunc_igyou,null,false);
			chat_useOrigami = new ChatState (this, "chat_useOrigami",null,null,false);
			chat_konauka = new ChatState (this, "chat_konauka", ChatFunc_konauka,null,false);

			selectChat1 = new ChatState (this, "selectChat1",ChatFuncSelect,null,false);
			selectChat2 = new ChatState (this, "selectChat2",ChatFuncSelect,null,false);



			Hashtable h1;
			h1 = new Hashtable ();
			h1.Add ("target", click1);
			h1.Add ("obj", this);



			Hashtable h2;
			h2 = new Hashtable ();
			h2.Add ("target", click1);
			h2.Add ("obj", this);
			// idList names the items this action checks for, and useFlag names the small flag that
			// HatugenFunc later requires before it accepts any answer.
			h2.Add ("idList", new List<string>(new string[]{ "origami_a", "origami_b" }));
			h2.Add ("useChat", chat_useOrigami);
			h2.Add ("useFlag","USE_ORIGAMI_TO_IGYO");
			h2.Add ("useSound", "konauka");
			action1_3 = new UseAction (h2);


			click1.SetKey (this, action1_3);

			kemonoMob.SetKey (this);
			kemonoParticle.SetKey(this);
			hitParticle.SetKey (this);
			vsKemonoMob.SetKey (this);
			keiFinishMob.SetKey (this);

			// OnCompleteFade is handed to the fade mob together with 3.0f; it is what moves the
			// player on to MyRoom2.
			fadeMob.SetKey (this,3.0f,OnCompleteFade);


			// Both answers route to ChatFuncSelect, so the choice changes only which chat is shown
			// before the same fade and place change.
			select2taku.SetKey (this, selectChat1,selectChat2);

		}

		public override void InitOnlyOnce ()
		{

		}


		protected override void OnView ()
		{
			base.OnView ();


			// No arrow is set in this view before the refresh.
			SingletonMonoBehaviour<PlaceManager>.Instance.CheckArrowsVisible ();
		}

		protected override void OnViewOnlyOnce ()
		{
			base.OnViewOnlyOnce ();

			// chat1 is started from the only-once hook, so it plays on the first view only.
			SingletonMonoBehaviour<ChatManager>.Instance.StartChat (chat1);
		}

		/// <summary>
		/// Returns true only when the origami has been used and the answer matches. For example,
		/// before USE_ORIGAMI_TO_IGYO is set, any input, even a correct word, gets the
		/// KONAUKA_IN_POCKET_PURUPURU message and false.
		/// </summary>
		public override bool HatugenFunc (string arg, bool konaukaResult = false)
		{
			Debug.Log (arg);
			base.HatugenFunc (arg);

			if (SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag ("USE_ORIGAMI_TO_IGYO") == false) {

				SingletonMonoBehaviour<ChatManager>.Instance.SingleChatMessage ("KONAUKA_IN_POCKET_PURUPURU");
				Debug.Log ("かえります！！");
				return false;
			}

			if (SingletonMonoBehaviour<HatugenManager>.Instance.CheckAnswer (this, "konauka", arg) == true) {
				Debug.Log (" ⊂(´・ω・`)⊃　バッ！！");
				SingletonMonoBehaviour<ChatManager>.Instance.StartChat (chat_konauka);
				return true;
			}

			return false;
		}
	}
}
