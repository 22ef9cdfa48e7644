/*
 * A close-up in MyRoom Scene2 that drives a chain of click points. click1 plays chat1, which hides
 * click1, gives the keyBook item, sets SEARCH_ORIGAMI and fades out the BGM. Using smallKey on
 * click3 switches click4 to action4_2. ClickFunc4 then swaps hikidashiMob for hikidashi2Mob, shows
 * origami B and replaces click4 with click5. click5 picks up origami_b and sets GET_ORIGAMI_B.
 * Once ENTER_ROUKA is set, OnView shows the particle and switches click2 to chat3, which changes
 * place to the Garden.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using System;

namespace FourthGame_MyRoom_Scene2
{
	public class Local1 : LocalBase
	{
		public ClickPoint click1;
		public ClickPoint click2;
		public ClickPoint click3;
		public ClickPoint click4;
		public ClickPoint click5;
		public MobSimple keyBookMob;
		public MobSimple binMob;
		public MobSimple origamiBMob;
		public MobSimple hikidashiMob;
		public MobSimple hikidashi2Mob;
		public MobSimple move1Mob;
		public MobSimple move2Mob;
		public MobSimple move3Mob;
		public MobParticle particleMob;

		ChatState chat1;
		ChatState chat2;
		ChatState chat3;

		NormalAction action2_2;
		NormalAction action4_2;

		public Local1 ()
		{
		}


		/// <summary>
		/// For example, picking up B after A (GET_ORIGAMI_A true) starts chat2; picking up B first
		/// shows nothing.
		/// </summary>
		public void ClickFunc5 ()
		{
			if (SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag ("GET_ORIGAMI_A") == true) {
				SingletonMonoBehaviour<ChatManager>.Instance.StartChat (chat2);
			}

		}
		public void ClickFunc3 ()
		{
			click3.VisibleOff ();
			click4.VisibleOn ();
		}

		public void ClickFunc4 ()
		{
			Debug.Log (" LocalMain::func ");
			hikidashiMob.VisibleOff ();
			hikidashi2Mob.VisibleOn ();

			click4.VisibleOff ();
			click5.VisibleOn ();

			origamiBMob.VisibleOn ();
		}

		/// <summary>
		/// The SEARCH_ORIGAMI flag set here is what the MyRoom_Scene1 main view checks to switch
		/// its click points to their second actions.
		/// </summary>
		public void ChatFunc1 ()
		{
			click1.VisibleOff ();

			SingletonMonoBehaviour<ItemManager>.Instance.SetItemById ("keyBook", "GET_KEYBOOK1");
			keyBookMob.VisibleOff ();

			SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag ("SEARCH_ORIGAMI", true);

			SingletonMonoBehaviour<SoundManager>.Instance.FadeOutBGM (3.0f);
		}

		public void ChatFunc2 ()
		{
		}

		public void ChatFunc3 ()
		{
			SingletonMonoBehaviour<PlaceManager>.Instance.ChangePlace ("Garden");
		}

		/// <summary>
		/// click4 starts on a NormalAction with no callback (h5) and gains the ClickFunc4 action
		/// only after smallKey is used on click3.
		/// </summary>
		public void UseFunction1 ()
		{
			click4.SetState (action4_2);
		}

		public override void Init ()
		{
			base.Init ();

			keyInit = Utils.CreateFlagKey (this, "INIT");
			keyOnView = Utils.CreateFlagKey (this, "ONVIEW");

			chat1 = new ChatState (this, "chat1", ChatFunc1,null,false);
			chat2 = new ChatState (this, "chat2", ChatFunc2,null,false);
			chat3 = new ChatState (this, "chat3", ChatFunc3,null,false);


			Hashtable h1;
			h1 = new Hashtable ();
			h1.Add ("target", click1);
			h1.Add ("obj", this);
			h1.Add ("chat", chat1);

			Hashtable h2;
			h2 = new Hashtable ();
			h2.Add ("target", click2);
			h2.Add ("obj", this);

			// h3 targets click2 like h2 but adds chat3; it becomes action2_2, the state OnView
			// switches click2 to.
			Hashtable h3;
			h3 = new Hashtable ();
			h3.Add ("target", click2);
			h3.Add ("obj", this);
			h3.Add ("chat", chat3);

			Hashtable h4;
			h4 = new Hashtable ();
			h4.Add ("target", click3);
			h4.Add ("obj", this);
			h4.Add ("idList", new List<string>(new string[]{"smallKey"}));
			h4.Add ("useFunc", new Action (UseFunction1));
			h4.Add ("useSound", "lock1");

			Hashtable h5;
			h5 = new Hashtable ();
			h5.Add ("target", click4);
			h5.Add ("obj", this);

			Hashtable h6;
			h6 = new Hashtable ();
			h6.Add ("target", click4);
			h6.Add ("obj", this);
			h6.Add ("clickFunc", new Action (ClickFunc4));

			Hashtable h7;
			h7 = new Hashtable ();
			h7.Add ("target", click5);
			h7.Add ("obj", this);
			h7.Add ("itemID", "origami_b");
			h7.Add ("mob", origamiBMob);
			h7.Add ("clickFunc", new Action (ClickFunc5));
			h7.Add ("clickFlag", "GET_ORIGAMI_B");

			action2_2 = new NormalAction (h3);
			action4_2 = new NormalAction (h6);

			click1.SetKey (this, new NormalAction (h1));
			click2.SetKey (this, new NormalAction (h2), action2_2);
			// UseAction takes its smallKey item list, callback and "lock1" sound from h4.
			click3.SetKey (this, new UseAction (h4));
			click4.SetKey (this, new NormalAction (h5), action4_2);
			click5.SetKey (this, new GetItemAction (h7));

			keyBookMob.SetKey (this);
			binMob.SetKey (this);
			hikidashiMob.SetKey (this);
			hikidashi2Mob.SetKey (this);
			origamiBMob.SetKey (this);
			move1Mob.SetKey (this);
			move2Mob.SetKey (this);
			move3Mob.SetKey (this);
			particleMob.SetKey (this);
		}

		public override void InitOnlyOnce ()
		{
			base.InitOnlyOnce ();
		}


		protected override void OnView ()
		{
			Debug.Log ("LocalMain::OnView()");
			base.OnView ();

			// Both checks read ENTER_ROUKA, which the Rouka scene sets on its first view.
			if (SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag ("ENTER_ROUKA") == true) {
				particleMob.VisibleOn ();
			}

			if (SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag ("ENTER_ROUKA") == true) {

				click2.SetState (action2_2);
			}
			SingletonMonoBehaviour<PlaceManager>.Instance.SetReturnArrow (Util.ChangeAreaType.local, null, null, "Main");
			SingletonMonoBehaviour<PlaceManager>.Instance.CheckArrowsVisible();
          
		}

		protected override void OnViewOnlyOnce ()
		{
			base.OnViewOnlyOnce ();
		}
	}
}
