/*
 * Runs a close-up where click1 passes through three UseAction stages. Using konauka plays the
 * hammer sound, hides futaMob, shows hahenMob and plays a hit particle. The shovel is then used
 * twice, and each use swaps a matatabi mob for its kobore counterpart. The last use reveals click2
 * and removes the shovel icon. click2 is a GetItemAction that gives smallHammer with chat1 and
 * carries GET_MONSHO, the flag Scene1's LocalMain checks to start the bear's chat.
 */
using UnityEngine;
using System.Collections;

namespace SixthGame_Coast_Scene2
{
	public class Local2 : LocalBase
	{
		public ClickPoint click1;
		public ClickPoint click2;
		
		public MobSimple futaMob;
		public MobSimple koboreAMob;
		public MobSimple koboreBMob;
		public MobSimple matatabiAMob;
		public MobSimple matatabiBMob;
		public MobSimple hahenMob;
		public MobSimple smallHammerMob;
		public MobParticleOneShot hitParticleMob;
		
		private ChatState chat1;
		
		private UseAction state1_2;
		private UseAction state1_3;
	
		public Local2 ()
		{
		}
		
		public void UsekonaukaFunc ()
		{
			hitParticleMob.VisibleOn();
			hahenMob.VisibleOn();
			futaMob.VisibleOff();
			// Each use callback moves click1 forward one stage: after konauka it is on state1_2,
			// and after the first shovel use it is on state1_3.
			click1.SetState(state1_2);
		}
		
		public void UseFunc1_2 ()
		{
			matatabiAMob.VisibleOff();
			koboreAMob.VisibleOn();
			click1.SetState(state1_3);
		}
		
		public void UseFunc1_3 ()
		{
			matatabiBMob.VisibleOff();
			koboreBMob.VisibleOn();
			click2.VisibleOn();
			
			SingletonMonoBehaviour<ItemManager>.Instance.RemoveIconById("shovel");
		}

		public override void Init ()
		{
			base.Init ();
			
			keyInit = Utils.CreateFlagKey(this, "INIT");
			keyOnView = Utils.CreateFlagKey(this, "ONVIEW");
			chat1 = new ChatState(this, "chat1", null, null, false);
			
			Hashtable action1 = new Hashtable(){
				{"target", click1},
				{"obj", this},
				{"idList", new System.Collections.Generic.List<string>(){"konauka"}},
				{"leaveTarget", true},
				{"useSound", "hammer"},
				{"useFunc", new System.Action(UsekonaukaFunc)},
			};
			Hashtable useAction1 = new Hashtable(){
				{"target", click1},
				{"obj", this},
				{"idList", new System.Collections.Generic.List<string>(){"shovel"}},
				{"leaveTarget", true},
				{"useFunc", new System.Action(UseFunc1_2)},
				{"useSound", "shovel"},
			};
			// Unlike the two earlier stages, this last stage has no leaveTarget entry.
			Hashtable useAction2 = new Hashtable(){
				{"target", click1},
				{"obj", this},
				{"idList", new System.Collections.Generic.List<string>(){"shovel"}},
				{"useFunc", new System.Action(UseFunc1_3)},
				{"useSound", "shovel"},
			};
			Hashtable action2 = new Hashtable(){
				{"target", click2},
				{"obj", this},
				{"chat", chat1},
				{"itemID", "smallHammer"},
				{"mob", smallHammerMob},
				{"clickFlag", "GET_MONSHO"},
			};
			
			state1_2 = new UseAction(useAction1);
			state1_3 = new UseAction(useAction2);
			
			click1.SetKey (this, new UseAction (action1), state1_2, state1_3);
			click2.SetKey (this, new GetItemAction (action2));
			
			futaMob.SetKey (this);
			koboreAMob.SetKey (this);
			koboreBMob.SetKey (this);
			matatabiAMob.SetKey (this);
			matatabiBMob.SetKey (this);
			hahenMob.SetKey (this);
			smallHammerMob.SetKey (this);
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
			
			// The return arrow goes back to Main, entering at x 100.
			SingletonMonoBehaviour<PlaceManager>.Instance.SetReturnArrow(Util.ChangeAreaType.local, null, null, "Main", 100f);
			SingletonMonoBehaviour<PlaceManager>.Instance.CheckArrowsVisible();
		}
		
		protected override void OnViewOnlyOnce ()
		{
			base.OnViewOnlyOnce ();
		}
	}
}
