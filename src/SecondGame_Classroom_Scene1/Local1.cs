/*
 * A classroom view with a door. click1's action runs OpenLeft and carries the OPEN_DOOR_CLASSROOM
 * click flag, which LocalMain in this namespace reads to hide its door mob. OpenLeft plays
 * doorMob's "OpenLeft" animation. The animation-end map then calls OpenLeftDoorAnimeEnd, which
 * hides click1 and shows area1. area1 holds a ChangeAreaAction to the "Rouka" place at x 0, so the
 * exit is only reachable through area1 once the door animation finishes.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

namespace SecondGame_Classroom_Scene1
{
	public class Local1 : LocalBase
	{
		//公開メンバ
		public ClickPoint click1;
		public ClickPoint area1;
		public MobAnimeUI doorMob;

        NormalAction stateOpenLeft, stateOpenRight, stateCloseLeft, stateCloseRight;

		public Local1()
		{
		}

		public void ClickFunc1()
		{
		}

		public void OpenLeft()
		{
			// Uses state index 1 and the name "OpenLeft". That name must match the key in the
			// animation-end map passed to doorMob in Init, or OpenLeftDoorAnimeEnd never runs.
			doorMob.SetState(1, "OpenLeft", false, false, false);
		}
		public void OpenLeftDoorAnimeEnd()
		{
			// Swapping click1 for area1 here means the door can't be clicked again, and the move
			// to "Rouka" only becomes clickable after the animation.
			click1.VisibleOff();
			area1.VisibleOn();
		}

		public override void Init()
		{
			base.Init();

			//キーの初期化
			this.keyInit = Utils.CreateFlagKey(this, "INIT");
			this.keyOnView = Utils.CreateFlagKey(this, "ONVIEW");

			//状態の初期化

			Hashtable areaChange1_p = new Hashtable()
			{
				{"type", Util.ChangeAreaType.place},
				{"place", "Rouka"},
				{"xPos", 0.0f},
			};

			Hashtable state1_1_p = new Hashtable()
			{
				{"target", click1},
				{"obj", this},
				{"clickFunc", (System.Action)OpenLeft},
                {"clickFlag", "OPEN_DOOR_CLASSROOM"},
			};
			stateOpenLeft = new NormalAction(state1_1_p);

			// Keys are animation names; "OpenLeft" here pairs with the name OpenLeft passes to
			// doorMob.SetState.
			System.Collections.Generic.Dictionary<string, System.Action> onAnimeEndFunc = new System.Collections.Generic.Dictionary<string, System.Action>() 
			{
				{"OpenLeft", OpenLeftDoorAnimeEnd},
			};

			area1.SetKey(this, new ChangeAreaAction(areaChange1_p));
			click1.SetKey(this, stateOpenLeft);
			doorMob.SetKey(this, onAnimeEndFunc);
		}

		//素
		public override void InitOnlyOnce()
		{
			base.InitOnlyOnce();
		}

		void Update()
		{
		}

		//準備された素材=キー
		protected override void OnView()
		{
			Debug.Log("LocalMain::OnView()");
			base.OnView();

			//戻る矢印をセットする
            SingletonMonoBehaviour<PlaceManager>.Instance.SetReturnArrow(Util.ChangeAreaType.local, null, null, "Main", -190.0f);
			// Runs after the return arrow to the Main local at x -190 is set, so the new arrow is
			// included in the check.
			SingletonMonoBehaviour<PlaceManager>.Instance.CheckArrowsVisible();
		}

		//素
		protected override void OnViewOnlyOnce()
		{
			base.OnViewOnlyOnce();
		}
	}
}
