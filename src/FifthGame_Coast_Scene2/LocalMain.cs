/*
 * Sets up a coast view whose main puzzle runs through click3 in three stages: using stick_a, then
 * using matatabi, then a plain click. Each use chat's callback moves click3 to its next stage.
 * Init builds the chats and the hashtable-configured actions, then binds them to the click points
 * and mobs. OnView restores the shard mob from a flag, starts the music and places the right arrow
 * to Scene1. HatugenFunc accepts input only after USE_MATATABI is set, and a CAT_AWAY match starts
 * a chat that replaces click3 with area1.
 */
using UnityEngine;
using System.Collections;

namespace FifthGame_Coast_Scene2
{
	public class LocalMain : LocalBase
	{
		public ClickPoint area1;
		public ClickPoint click1;
		public ClickPoint click2;
		public ClickPoint click3;

		public MobSimple boxMob;
		public MobSimple hahenMob;
		public MobFade cat1Mob;
		public MobFade cat2Mob;
		public MobFade cat3Mob;
		public MobTachie hitomoMob;
		public MobTachie konauka;

		private ChatState chat1;
		private ChatState useChat1;
		private ChatState useChat2;
		private ChatState hatugenChat1;
		
		/// <summary>
		/// Later stages of click3, built in Init and handed to click3.SetKey; the chat callbacks
		/// switch click3 to them with SetState.
		/// </summary>
		private UseAction state3_2;
		private NormalAction state3_3;

		public LocalMain ()
		{
		}
		
		private void useFunc(){
		}
		
		private void ChatFunc1(){
		}
		
		/// <summary>
		/// Runs when useChat1 ends, after stick_a has been used on click3. It gives the memo with
		/// its message key, makes the four KonaukaManager OK calls and moves click3 to the matatabi
		/// stage.
		/// </summary>
		private void UseChatFunc1(){
			SingletonMonoBehaviour<ItemManager>.Instance.SetItemById("memo", "GET_ITEM_MEMO1");
			SingletonMonoBehaviour<KonaukaManager>.Instance.SetMemoOK();
			SingletonMonoBehaviour<KonaukaManager>.Instance.SetWeatherOK();
			SingletonMonoBehaviour<KonaukaManager>.Instance.SetReadyOK();
			SingletonMonoBehaviour<KonaukaManager>.Instance.SetKonaukaGenkiOK();
			click3.SetState (state3_2);
		}

		/// <summary>
		/// After matatabi is used, click3 becomes a NormalAction that carries only its target and
		/// owner.
		/// </summary>
		private void UseChatFunc2(){
			click3.SetState (state3_3);
		}
		
		/// <summary>
		/// Reached only through a correct HatugenFunc answer. It hides click3 and shows area1,
		/// whose action changes place to Harbor.
		/// </summary>
		private void HatugenChat1(){
			click3.VisibleOff ();
			area1.VisibleOn ();
		}
		
		public override void Init ()
		{
			base.Init ();
			
			keyInit = Utils.CreateFlagKey(this, "INIT");
			keyOnView = Utils.CreateFlagKey(this, "ONVIEW");
			chat1 = new ChatState(this, "chat1", ChatFunc1, click3, false);
			useChat1 = new ChatState(this, "useChat1", UseChatFunc1, click3, false);
			useChat2 = new ChatState(this, "useChat2", UseChatFunc2, click3, false);
			hatugenChat1 = new ChatState(this, "hatugenChat1", HatugenChat1, click3, false);
			
			// action1 leaves for the Harbor place, while action2 and action3 switch to Local1 and
			// Local2 within this scene; all three enter at x 0.
			Hashtable action1 = new Hashtable(){
				{"type", Util.ChangeAreaType.place},
				{"place", "Harbor"},
				{"xPos", 0f},
			};
			Hashtable action2 = new Hashtable(){
				{"type", Util.ChangeAreaType.local},
				{"local", "Local1"},
				{"xPos", 0f},
			};
			Hashtable action3 = new Hashtable(){
				{"type", Util.ChangeAreaType.local},
				{"local", "Local2"},
				{"xPos", 0f},
			};
			
			// This stage has both a chat and a useChat; useChat1 is the one whose callback
			// advances click3.
			Hashtable useAction1 = new Hashtable(){
				{"target", click3},
				{"obj", this},
				{"chat", chat1},
				{"idList", new System.Collections.Generic.List<string>(){"stick_a"}},
				{"leaveTarget", true},
				{"useChat", useChat1},
			};
			// USE_MATATABI, named here as useFlag, is the same flag HatugenFunc checks before it
			// takes any answer.
			Hashtable useAction2 = new Hashtable(){
				{"target", click3},
				{"obj", this},
				{"idList", new System.Collections.Generic.List<string>(){"matatabi"}},
				{"leaveTarget", true},
				{"useChat", useChat2},
				{"useFlag", "USE_MATATABI"},
			};
			Hashtable action4 = new Hashtable(){
				{"target", click3},
				{"obj", this},
			};
			
			// Both later stages are built before SetKey so click3 receives them in order after its
			// first UseAction.
			state3_2 = new UseAction(useAction2);
			state3_3 = new NormalAction(action4);
			
			area1.SetKey (this, new ChangeAreaAction (action1));
			click1.SetKey (this, new ChangeAreaAction (action2));
			click2.SetKey (this, new ChangeAreaAction (action3));
			click3.SetKey (this, new UseAction (useAction1), state3_2, state3_3);
			
			boxMob.SetKey (this);
			hahenMob.SetKey (this);
			cat1Mob.SetKey (this, 1f, null);
			cat2Mob.SetKey (this, 1f, null);
			cat3Mob.SetKey (this, 1f, null);
			hitomoMob.SetKey (this, TachiePosition.RIGHT, 0.3f);
			konauka.SetKey (this, TachiePosition.RIGHT, 0.3f);
			
		}

		public override void InitOnlyOnce ()
		{
			base.InitOnlyOnce ();
		}
		
		protected override void OnView ()
		{
			Debug.Log ("LocalMain::OnView()");
			
			base.OnView ();
			
			SingletonMonoBehaviour<SoundManager>.Instance.PlayBgm("sea15loop", 0.3f, false);
			
			// hahenMob is shown on every view once BOX_HAHEN_ON is set; without the flag its
			// visibility is left unchanged.
			if (SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag ("BOX_HAHEN_ON")) {
				hahenMob.VisibleOn();
			}
			
			SingletonMonoBehaviour<PlaceManager>.Instance.SetRightArrow(Util.ChangeAreaType.scene, null, "Scene1", null, 320f);
			SingletonMonoBehaviour<PlaceManager>.Instance.CheckArrowsVisible();
			
		}
		
		protected override void OnViewOnlyOnce ()
		{
			base.OnViewOnlyOnce ();
		}
		
		public override bool HatugenFunc (string arg, bool konaukaResult = false)
		{
			Debug.Log ("::HatugenFunc()");
			
			// Before matatabi is used, every input returns false. After that, any input returns
			// true, and only a CAT_AWAY match starts hatugenChat1.
			if (!SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag ("USE_MATATABI")) {
				return false;
			}
			
			if (SingletonMonoBehaviour<HatugenManager>.Instance.CheckAnswer(this, "CAT_AWAY", arg)) {
				SingletonMonoBehaviour<ChatManager>.Instance.StartChat(hatugenChat1);
				Debug.Log ("正解！！");
				return true;
			} else {
				return true;
			}
		}
	}
}
