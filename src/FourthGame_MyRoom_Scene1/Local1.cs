/*
 * A close-up in MyRoom Scene1 where click1 picks up origami_a. Its GetItemAction is given the
 * origami mob, the GET_ORIGAMI_A flag and ClickFunc1, which plays chat1 only if origami B was
 * already taken. OnView sets a return arrow to the Main local at -320.
 */
using UnityEngine;
using System.Collections;
using System;



namespace FourthGame_MyRoom_Scene1
{
	public class Local1 : LocalBase
	{
		public ClickPoint click1;
		public ClickPoint click2;
		public MobSimple   origamiAMob;

		ChatState chat1;

		public Local1 ()
		{
		}


		/// <summary>
		/// For example, taking A after B (GET_ORIGAMI_B true) starts chat1, while taking A first
		/// shows no chat.
		/// </summary>
		public void ClickFunc1 ()
		{
			if (SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag ("GET_ORIGAMI_B") == true) {
				SingletonMonoBehaviour<ChatManager>.Instance.StartChat (chat1);
			}
		}


		public void ChatFunc1 ()
		{
		}

		public override void Init ()
		{
			base.Init ();

			keyInit = Utils.CreateFlagKey (this, "INIT");
			keyOnView = Utils.CreateFlagKey (this, "ONVIEW");

			chat1 = new ChatState (this, "chat1", ChatFunc1,null,false);

			Hashtable h1;
			h1 = new Hashtable ();
			h1.Add ("target", click1);
			h1.Add ("obj", this);
			h1.Add ("itemID", "origami_a");
			h1.Add ("mob", origamiAMob);
			h1.Add ("clickFunc", new Action (ClickFunc1));
			h1.Add ("clickFlag", "GET_ORIGAMI_A");

			click1.SetKey (this,  new GetItemAction(h1));
			origamiAMob.SetKey (this);
		}

		public override void InitOnlyOnce ()
		{
			base.InitOnlyOnce ();
		}

		// Update is called once per frame
		void Update ()
		{
		}


		protected override void OnView ()
		{
			Debug.Log ("LocalMain::OnView()");
			base.OnView ();

			// The return targets the local named "Main" in this scene rather than another scene or
			// place.
			SingletonMonoBehaviour<PlaceManager>.Instance.SetReturnArrow (Util.ChangeAreaType.local, null, null, "Main",-320);
			SingletonMonoBehaviour<PlaceManager>.Instance.CheckArrowsVisible();
		}

		protected override void OnViewOnlyOnce ()
		{
			base.OnViewOnlyOnce ();
		}
	}
}
