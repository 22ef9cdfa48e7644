/*
 * The main view of MyRoom Scene1. click1 and click2 each get a NormalAction plus a second action
 * that OnView switches to once SEARCH_ORIGAMI is set. After the switch, click1 moves to Local1 and
 * click2 picks up the jougi item. area1 leads to the Rouka place and is shown only after both
 * origami A and B are taken. The first view plays chat1, and InitOnlyOnce adds hitomi_private as a
 * member.
 */
using Util;
using UnityEngine;
using System.Collections;


namespace FourthGame_MyRoom_Scene1
{
	public class LocalMain : LocalBase
	{
		public ClickPoint click1;
		public ClickPoint click2;
		public ClickPoint area1;
		public MobSimple jougiMob;
		public MobSimple origamiMob;
		public MobTachie keiGrim;
		public MobTachie keiNormal;

		ChatState chat1;

		ChangeAreaAction state1_2;
		GetItemAction state2_2;

		public LocalMain ()
		{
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


			Hashtable h2;
			h2 = new Hashtable ();
			h2.Add ("target", click2);
			h2.Add ("obj", this);

			Hashtable h3;
			h3 = new Hashtable ();
			h3.Add ("type", Util.ChangeAreaType.local);
			h3.Add ("local", "Local1");
			h3.Add ("xPos", 0.0f);

			Hashtable h4;
			h4 = new Hashtable ();
			h4.Add ("type", Util.ChangeAreaType.place);
			h4.Add ("place", "Rouka");
			h4.Add ("xPos", 0.0f);

			Hashtable h5;
			h5 = new Hashtable ();
			h5.Add ("target", click2);
			h5.Add ("obj", this);
			h5.Add ("itemID", "jougi");
			h5.Add ("mob", jougiMob);

			// These two actions are kept in fields so OnView can switch click1 and click2 to them
			// later with SetState.
			state1_2 = new ChangeAreaAction (h3);
			state2_2 = new GetItemAction (h5);

			click1.SetKey (this, new NormalAction (h1), state1_2);
			click2.SetKey (this, new NormalAction (h2),state2_2);
			area1.SetKey (this, new ChangeAreaAction (h4));
			keiGrim.SetKey (this, TachiePosition.CENTER);
			keiNormal.SetKey (this, TachiePosition.CENTER);
			jougiMob.SetKey (this);
			origamiMob.SetKey (this);
		}

		public override void InitOnlyOnce ()
		{
			base.InitOnlyOnce ();


			SingletonMonoBehaviour<MemberManager>.Instance.SetMemberByID ("hitomi_private", string.Empty, true);
		}


		protected override void OnView ()
		{
			Debug.Log ("LocalMain::OnView()");
			base.OnView ();

			// For example, with A taken but not B, the Rouka exit stays hidden while origamiMob is
			// still turned off by the next check.
			if (SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag ("GET_ORIGAMI_A") == true && SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag ("GET_ORIGAMI_B") == true) {
				area1.VisibleOn ();
			}

			if (SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag ("GET_ORIGAMI_A") == true) {
				origamiMob.VisibleOff ();
			}

			// The switch is applied on every view while the flag holds, so coming back keeps the
			// alternate actions.
			if (SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag ("SEARCH_ORIGAMI") == true) {

				click1.SetState (state1_2);
				click2.SetState (state2_2);
			}

			// The left arrow leads to Scene2 of this place with offset 0.
			SingletonMonoBehaviour<PlaceManager>.Instance.SetLeftArrow (Util.ChangeAreaType.scene, null, "Scene2", null, 0);
			SingletonMonoBehaviour<PlaceManager>.Instance.CheckArrowsVisible();
		}

		protected override void OnViewOnlyOnce ()
		{
			base.OnViewOnlyOnce ();

			SingletonMonoBehaviour<ChatManager>.Instance.StartChat (chat1);
		}
	}
}
