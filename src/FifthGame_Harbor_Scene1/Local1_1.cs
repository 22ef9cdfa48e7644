/*
 * Drives a harbor close-up in which click1 first gives a chat on click and later accepts the
 * handkerchief. Both chats end by switching back to the Main local at x 0. OnView chooses between
 * the two behaviours using LAST_KUMA_CLICKED, the clickFlag of the final bear stage in this
 * scene's LocalMain.
 */
using UnityEngine;
using System.Collections;

namespace FifthGame_Harbor_Scene1
{
	public class Local1_1 : LocalBase
	{
		public ClickPoint click1;
		
		public MobSimple fishEyeMob;
		public MobSimple footMob;
		
		private ChatState chat1;
		private ChatState useChat1;
		
		private UseAction state1_2;
		
		public Local1_1 ()
		{
		}
		
		public void ChatFunc1 ()
		{
			SingletonMonoBehaviour<PlaceManager>.Instance.ChangeLocal("Main", 0f, false);
		}
		
		/// <summary>
		/// ハンカチを使った際の会話
		/// </summary>
		public void UseChatFunc1(){
			
			SingletonMonoBehaviour<PlaceManager>.Instance.ChangeLocal("Main", 0f, false);
			
		}

		public override void Init ()
		{
			base.Init ();
			
			keyInit = Utils.CreateFlagKey(this, "INIT");
			keyOnView = Utils.CreateFlagKey(this, "ONVIEW");
			chat1 = new ChatState(this, "chat1", ChatFunc1, null, false);
			useChat1 = new ChatState(this, "useChat1", UseChatFunc1, null, false);
			
			// FISHERMAN_FOOT, given here as clickFlag, is one of the flags Main's OnView reads to
			// move its click1 to the plain stage.
			Hashtable action1 = new Hashtable(){
				{"target", click1},
				{"obj", this},
				{"chat", chat1},
				{"clickFlag", "FISHERMAN_FOOT"},
			};
			Hashtable useAction1 = new Hashtable(){
				{"target", click1},
				{"obj", this},
				{"idList", new System.Collections.Generic.List<string>(){"handkerchief"}},
				{"useChat", useChat1},
				{"useFlag", "USE_HANDKERCHIED_FISH"},
			};
			
			state1_2 = new UseAction(useAction1);
			
			click1.SetKey (this, new NormalAction (action1), state1_2);
			
			fishEyeMob.SetKey (this);
			footMob.SetKey (this);
			
		}

		public override void InitOnlyOnce ()
		{
			base.InitOnlyOnce ();
		}
		
		protected override void OnView ()
		{
			Debug.Log ("LocalMain::OnView()");
			
			base.OnView ();
			
			SingletonMonoBehaviour<SoundManager>.Instance.PlayBgm("sea7loop", 0.5f, false);
			
			// With LAST_KUMA_CLICKED set, the foot mob is hidden and click1 switches to the
			// handkerchief UseAction. That action's useFlag, USE_HANDKERCHIED_FISH, is what makes
			// Main hide click2.
			if (SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag ("LAST_KUMA_CLICKED")) {
				footMob.VisibleOff();
				click1.SetState (state1_2);
			}
			
			SingletonMonoBehaviour<PlaceManager>.Instance.SetReturnArrow(Util.ChangeAreaType.local, null, null, "Main", 0f);
			SingletonMonoBehaviour<PlaceManager>.Instance.CheckArrowsVisible();
		}
		
		protected override void OnViewOnlyOnce ()
		{
			base.OnViewOnlyOnce ();
		}
	}
}
