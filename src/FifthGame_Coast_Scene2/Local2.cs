/*
 * Sets up the storage area of Scene2. Using konauka on click1 plays the hammer sound, sets
 * BOX_HAHEN_ON and calls UsekonaukaFunc, which swaps futaAMob for futaBMob, shows hahenMob and the
 * hit particle, and turns on click2. click2 then gives the matatabi item, while click3 gives
 * stick_a together with stickMob. Each view points the return arrow to Main at x 100.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace FifthGame_Coast_Scene2
{
	/// <summary>
	/// キー
	/// ローカル「⓶」
	/// 海野場（2）
	/// 物置き場
	/// </summary>
	public class Local2 : LocalBase
	{
		public ClickPoint click1;
		public ClickPoint click2;
		public ClickPoint click3;

		public MobSimple futaAMob;
		public MobSimple futaBMob;
		public MobSimple hahenMob;
		public MobSimple stickMob;
		public MobParticleOneShot hitParticleMob;

		public Local2 ()
		{
		}

		public void UsekonaukaFunc()
		{
			hahenMob.VisibleOn ();
			hitParticleMob.VisibleOn ();
			// click2 is turned on only here in this class, tying the matatabi pickup to the
			// konauka use.
			click2.VisibleOn ();
			futaAMob.VisibleOff ();
			futaBMob.VisibleOn ();
		}

		public override void Init ()
		{
			base.Init ();
			keyInit = Utils.CreateFlagKey (this, "INIT");
			keyOnView = Utils.CreateFlagKey (this, "ONVIEW");

			Hashtable arg0 = new Hashtable () {
				{ "target", click1 },
				{ "obj", this },
				{ "idList", new List<string>() { "konauka" } },
				{ "useSound", "hammer" },
				{ "useFlag", "BOX_HAHEN_ON" },
				{ "useFunc", new System.Action(UsekonaukaFunc)}
			};

			// arg1 has no mob entry, unlike arg2, so no mob is handed to the matatabi pickup.
			Hashtable arg1 = new Hashtable () {
				{ "target", click2 },
				{ "obj", this },
				{ "itemID", "matatabi" }
			};

			Hashtable arg2 = new Hashtable () {
				{ "target", click3 },
				{ "obj", this },
				{ "itemID", "stick_a" },
				{ "mob", stickMob }
			};

			click1.SetKey (this, new UseAction (arg0));
			click2.SetKey (this, new GetItemAction (arg1));
			click3.SetKey (this, new GetItemAction (arg2));

			stickMob.SetKey (this);
			futaAMob.SetKey (this);
			futaBMob.SetKey (this);
			hahenMob.SetKey (this);
			hitParticleMob.SetKey (this);
		}

		public override void InitOnlyOnce ()
		{
			base.InitOnlyOnce ();
		}

		protected override void OnView ()
		{
			Debug.Log ("LocalMain::OnView()");
			base.OnView ();

			SingletonMonoBehaviour<PlaceManager>.Instance.SetReturnArrow (Util.ChangeAreaType.local, null, null, "Main", 100f);

			SingletonMonoBehaviour<PlaceManager>.Instance.CheckArrowsVisible ();
		}

		protected override void OnViewOnlyOnce ()
		{
			base.OnViewOnlyOnce ();
		}
	}
}
