/*
 * The Rouka scene view. click1 has a plain NormalAction, and OnView sets a left arrow back to the
 * MyRoom place. The first view plays the bubble1 sound, shows the HEAR_BUBBLE message and sets
 * ENTER_ROUKA, which MyRoom Scene2 Local1 reads to show its particle and switch click2.
 */
using UnityEngine;
using System.Collections;


namespace FourthGame_Rouka_Scene1
{
	public class LocalMain : LocalBase
	{
		public ClickPoint click1;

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


			Hashtable h1;
			h1 = new Hashtable ();
			h1.Add ("target", click1);
			h1.Add ("obj", this);


			click1.SetKey (this, new NormalAction (h1));

		}

		public override void InitOnlyOnce ()
		{
			base.InitOnlyOnce ();
		}


		protected override void OnView ()
		{
			Debug.Log ("LocalMain::OnView()");
			base.OnView ();
			// A place-type arrow takes the place name ("MyRoom") in the second argument, whereas
			// the scene-type arrows in the other views fill the third.
			SingletonMonoBehaviour<PlaceManager>.Instance.SetLeftArrow (Util.ChangeAreaType.place, "MyRoom", null, null, 0);
			SingletonMonoBehaviour<PlaceManager>.Instance.CheckArrowsVisible();
		}

		protected override void OnViewOnlyOnce ()
		{
			base.OnViewOnlyOnce ();

			SingletonMonoBehaviour<SoundManager>.Instance.PlaySe("bubble1",1.0f,-1);
			SingletonMonoBehaviour<ChatManager>.Instance.SingleChatMessage ("HEAR_BUBBLE");

			//玄関に行ったというフラグ
			SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag ("ENTER_ROUKA", true);
		}
	}
}
