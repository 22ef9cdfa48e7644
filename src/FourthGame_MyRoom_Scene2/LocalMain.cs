/*
 * The main view of MyRoom Scene2. click1 and click3 switch to the Local1 and Local2 close-ups at
 * xPos 0, and click2 has a plain NormalAction. OnView sets a right arrow back to Scene1 at 320.
 */
using UnityEngine;
using System.Collections;


namespace FourthGame_MyRoom_Scene2
{
	public class LocalMain : LocalBase
	{
		public ClickPoint click1;
		public ClickPoint click2;
		public ClickPoint click3;


		ChatState chat1;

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

			Hashtable h3;
			h3 = new Hashtable ();
			h3.Add ("type", Util.ChangeAreaType.local);
			h3.Add ("local", "Local1");
			h3.Add ("xPos", 0.0f);

			Hashtable h4;
			h4 = new Hashtable ();
			h4.Add ("type", Util.ChangeAreaType.local);
			h4.Add ("local", "Local2");
			h4.Add ("xPos", 0.0f);

			Hashtable h5;
			h5 = new Hashtable ();
			h5.Add ("target", click2);
			h5.Add ("obj", this);

			click1.SetKey (this, new ChangeAreaAction (h3));
			click2.SetKey (this, new NormalAction (h5));
			click3.SetKey (this, new ChangeAreaAction (h4));
		}

		public override void InitOnlyOnce ()
		{
			base.InitOnlyOnce ();

		}


		protected override void OnView ()
		{
			Debug.Log ("LocalMain::OnView()");
			base.OnView ();
			// Scene1's main view sets a left arrow to Scene2 with offset 0; this arrow leads back
			// with offset 320.
			SingletonMonoBehaviour<PlaceManager>.Instance.SetRightArrow (Util.ChangeAreaType.scene, null, "Scene1", null, 320);
			SingletonMonoBehaviour<PlaceManager>.Instance.CheckArrowsVisible();
		}

		protected override void OnViewOnlyOnce ()
		{
			base.OnViewOnlyOnce ();
		}
	}
}
