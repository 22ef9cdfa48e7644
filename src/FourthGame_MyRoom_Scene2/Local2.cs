/*
 * A close-up in MyRoom Scene2 where using the jougi item on click1 gives the player smallKey and
 * hides the dropStarMob animation. That key is what click3 in Local1 accepts. InitOnlyOnce starts
 * the animation, and OnView sets a return arrow to Main.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using System;

namespace FourthGame_MyRoom_Scene2
{
	public class Local2 : LocalBase
	{
		public ClickPoint click1;
		public MobAnimeUI  dropStarMob;

		public Local2 ()
		{
		}


		public void UseFunction1 ()
		{
			Debug.Log (" LocalMain::func ");

			SingletonMonoBehaviour<ItemManager>.Instance.SetItemById ("smallKey", string.Empty);
			dropStarMob.VisibleOff ();
		}

		public override void Init ()
		{
			base.Init ();

			keyInit = Utils.CreateFlagKey (this, "INIT");
			keyOnView = Utils.CreateFlagKey (this, "ONVIEW");

			Hashtable h1;
			h1 = new Hashtable ();
			h1.Add ("target", click1);
			h1.Add ("obj", this);
			h1.Add ("idList", new List<string>(new string[]{"jougi"}));
			h1.Add ("useFunc", new Action (UseFunction1));

			// This UseAction gets only an item list and a callback, with no useChat or useSound,
			// so using the jougi produces no chat from this table.
			click1.SetKey (this, new UseAction (h1));
			dropStarMob.SetKey (this);
		}

		public override void InitOnlyOnce ()
		{
			base.InitOnlyOnce ();
			dropStarMob.SetState (0, "animation", true);
		}

		// Update is called once per frame
		void Update ()
		{
		}


		protected override void OnView ()
		{
			Debug.Log ("LocalMain::OnView()");
			base.OnView ();
			SingletonMonoBehaviour<PlaceManager>.Instance.SetReturnArrow (Util.ChangeAreaType.local, null, null, "Main");
			SingletonMonoBehaviour<PlaceManager>.Instance.CheckArrowsVisible();
		}

		protected override void OnViewOnlyOnce ()
		{
			base.OnViewOnlyOnce ();
		}
	}
}
