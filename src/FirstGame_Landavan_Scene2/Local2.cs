/*
 * Sets up a view whose one click point runs a NormalAction carrying chat1, and it registers five
 * simple mobs with itself in Init. When chat1 ends, ChatFunc sets the HITOMI_NOZOITA small flag
 * and moves to the Main local at x -260. LocalMain in this namespace reads that flag on view to
 * hide its first click point and start its own chat.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

namespace FirstGame_Landavan_Scene2
{
	public class Local2 : LocalBase
	{
		//公開メンバ
		public ClickPoint click1;
		public MobSimple kakudaiMob;
		public MobSimple eye1Mob;
		public MobSimple eye2Mob;
		public MobSimple eye3Mob;
		public MobSimple eye4Mob;

		//状態
		ChatState chat1;

		public Local2()
		{

		}

		public void ChatFunc()
		{
			// The flag is set before the local change, so it is already true when Main next runs
			// OnView.
			SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag("HITOMI_NOZOITA", true);
			SingletonMonoBehaviour<PlaceManager>.Instance.ChangeLocal("Main", -260.0f);
		}

		public override void Init()
		{
			base.Init();

			//キーの初期化
			this.keyInit = Utils.CreateFlagKey(this, "INIT");
			this.keyOnView = Utils.CreateFlagKey(this, "ONVIEW");

			//状態の初期化
			this.chat1 = new ChatState(this, "chat1", ChatFunc);

			Hashtable state1Item = new Hashtable()
			{
				{"target", click1},	//状態を持つクリック要素
				{"chat", chat1},
				{"obj", this},
			};

			click1.SetKey(this, new NormalAction(state1Item));
			kakudaiMob.SetKey(this);
			eye1Mob.SetKey(this);
			eye2Mob.SetKey(this);
			eye3Mob.SetKey(this);
			eye4Mob.SetKey(this);
		}

		//素
		public override void InitOnlyOnce()
		{
			base.InitOnlyOnce();
		}

		//準備された素材=キー
		protected override void OnView()
		{
			Debug.Log("::OnView()");
			base.OnView();

			// Only the arrow visibility check runs here; this view sets no arrow of its own.
			SingletonMonoBehaviour<PlaceManager>.Instance.CheckArrowsVisible();
		}

		//素
		protected override void OnViewOnlyOnce()
		{
			base.OnViewOnlyOnce();
		}

	}
}
