/*
 * Runs a puzzle on click1, a StreamUseItemAction over four origami items. StreamFunc1 reveals the
 * matching mob for each id it receives, and the action then calls CorrectFunc1 or FailedFunc1. A
 * correct result hides all five mobs and starts chat1, whose callback gives origamis and sets
 * COMP_ORIGAMI. A wrong one hides the four coloured mobs, shows a message and returns all four
 * origami items. clickArea1 moves to Scene4, and the arrows lead right to Scene3 and back to
 * Scene1.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

namespace FourthGame_Rouka_Scene2
{
	/// <summary>
	/// キー「デフォルト」
	/// ローカル「メイン」
	/// </summary>
	public class LocalMain : LocalBase
	{
		public ClickPoint clickArea1;
		public ClickPoint click1;

		public MobSimple yellowMob;
		public MobSimple whiteMob;
		public MobSimple redMob;
		public MobSimple blueMob;
		public MobSimple greenMob;

		private ChatState chat1;

		public LocalMain ()
		{
		}

		public void ChatFunc1()
		{
			// アイテム「超入り組んだおりがみ」を与える
			SingletonMonoBehaviour<ItemManager>.Instance.SetItemById ("origamis", string.Empty);
			SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag ("COMP_ORIGAMI",true);

		}

		public void StreamFunc1 (string id)
		{
			Debug.Log ("StreamFunc1" + id);
			// Ids outside the four listed fall through the switch without effect; yellowMob has no
			// case here.
			switch (id) {
			case "whiteOrigami":
				whiteMob.VisibleOn ();

				break;

			case "redOrigami":
				redMob.VisibleOn ();

				break;

			case "blueOrigami":
				blueMob.VisibleOn ();

				break;

			case "greenOrigami":
				greenMob.VisibleOn ();

				break;
			}
		}

		public void CorrectFunc1 ()
		{
			Debug.Log ("正解！！");
			whiteMob.VisibleOff ();
			redMob.VisibleOff ();
			blueMob.VisibleOff ();
			greenMob.VisibleOff ();
			yellowMob.VisibleOff ();
			SingletonMonoBehaviour<ChatManager>.Instance.StartChat (chat1);
		}

		public void FailedFunc1()
		{
			Debug.Log ("不正解！！");
			// yellowMob stays visible on failure, unlike CorrectFunc1, which hides it too.
			whiteMob.VisibleOff ();
			redMob.VisibleOff ();
			blueMob.VisibleOff ();
			greenMob.VisibleOff ();

			// 「…。（あ、この順番は…）」
			SingletonMonoBehaviour<ChatManager>.Instance.SingleChatMessage ("FAIL_Q_RETURN_ORIGAMI");  

			// おりがみを全部返す
			SingletonMonoBehaviour<ItemManager>.Instance.SetItemByIdWithNoMessage ("whiteOrigami", true);
			SingletonMonoBehaviour<ItemManager>.Instance.SetItemByIdWithNoMessage ("redOrigami", true);
			SingletonMonoBehaviour<ItemManager>.Instance.SetItemByIdWithNoMessage ("blueOrigami", true);
			SingletonMonoBehaviour<ItemManager>.Instance.SetItemByIdWithNoMessage ("greenOrigami", true);

		}

		public override void Init ()
		{
			base.Init ();
			keyInit = Utils.CreateFlagKey (this, "INIT");
			keyOnView = Utils.CreateFlagKey (this, "ONVIEW");

			chat1 = new ChatState (this, "chat1", ChatFunc1, null, false);

			Hashtable arg0 = new Hashtable () {
				{ "type", Util.ChangeAreaType.scene },
				{ "scene", "Scene" + 4 },
				{ "xPos", 0f }
			};
			// idList order is red, white, blue, green; coFunc, stFunc and faFunc are the three
			// callbacks above, with stFunc taking the item id as a string.
			Hashtable arg1 = new Hashtable () {
				{ "target", click1 },
				{ "obj", this },
				{ "idList", new List<string>() { "redOrigami", "whiteOrigami", "blueOrigami", "greenOrigami" } },
				{ "coFunc", new System.Action( CorrectFunc1) },
				{ "stFunc", new System.Action<string>(StreamFunc1) },
				{ "faFunc", new System.Action(FailedFunc1) }
			};

			click1.SetKey (this, new StreamUseItemAction (arg1));
			clickArea1.SetKey (this, new ChangeAreaAction(arg0));

			yellowMob.SetKey (this);
			whiteMob.SetKey (this);
			redMob.SetKey (this);
			blueMob.SetKey (this);
			greenMob.SetKey (this);
		}

		public override void InitOnlyOnce ()
		{
			base.InitOnlyOnce ();
		}

		protected override void OnView ()
		{
			Debug.Log ("LocalMain::OnView()");
			base.OnView ();
			SingletonMonoBehaviour<PlaceManager>.Instance.SetRightArrow (Util.ChangeAreaType.scene, null, "Scene" + 3, null, 0f);
			SingletonMonoBehaviour<PlaceManager>.Instance.SetReturnArrow (Util.ChangeAreaType.scene, null, "Scene" + 1, null, 0f);
			SingletonMonoBehaviour<PlaceManager>.Instance.CheckArrowsVisible ();
		}

		protected override void OnViewOnlyOnce ()
		{
			base.OnViewOnlyOnce ();
		}
	}
}
