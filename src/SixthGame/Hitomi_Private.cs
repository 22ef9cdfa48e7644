/*
 * Controls a zoomed view of a character. While HatugenManager reports fugafuga, the character is
 * shown in the saru pose and click1 is active. Using konauka on click1 runs UseKonaukaFunc, which
 * ends fugafuga, plays a hit particle and swaps the mobs back. It also sets HITOMI_SARUGUTUWA_OFF
 * and calls KonaukaManager to mark konauka NG and return it.
 */
using UnityEngine;
using System.Collections;

namespace SixthGame
{
	public class Hitomi_Private : KakudaiBase
	{
		public MobSimple hitomi_a;
		public MobSimple hitomi_saru;
		public MobParticleOneShot hitParticle;
		
		public ClickPoint click1;
		
		private ChatState chat1;
		
		public Hitomi_Private () : base()
		{
		}
		
		public void ChatFunc1 ()
		{
			
		}
		
		public void UseKonaukaFunc () {
			
			SingletonMonoBehaviour<HatugenManager>.Instance.FugaFugaOff();
			
			hitParticle.VisibleOn();
			hitomi_a.VisibleOn();
			hitomi_saru.VisibleOff();
			// HITOMI_SARUGUTUWA_OFF is the flag that Origamis reads in its OnView.
			SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag ("HITOMI_SARUGUTUWA_OFF", true);
			SingletonMonoBehaviour<KonaukaManager>.Instance.SetKonaukaGenkiNG();
			SingletonMonoBehaviour<KonaukaManager>.Instance.KonaukaReturn();
		}

		public override void Init ()
		{
			base.Init ();
			
			keyInit = Utils.CreateFlagKey(this, "INIT");
			keyOnView = Utils.CreateFlagKey(this, "ONVIEW");
			chat1 = new ChatState(this, "chat1", ChatFunc1, null, false);
			
			Hashtable action1 = new Hashtable(){
				{"target", click1},
				{"obj", this},
				{"idList", new System.Collections.Generic.List<string>(){"konauka"}},
				{"useFunc", new System.Action(UseKonaukaFunc)},
				{"useChat", chat1},
			};
			
			click1.SetKey (this, new UseAction (action1));
			
			hitomi_a.SetKey (this);
			hitomi_saru.SetKey (this);
			hitParticle.SetKey (this);
		}

		public override void InitOnlyOnce ()
		{
			base.InitOnlyOnce ();
		}
		
		protected override void OnView ()
		{
			Debug.Log ("hitomi_school::OnView()");
			
			base.OnView ();
			
			// Only the fugafuga case changes visibility here; otherwise the mobs and click1 keep
			// their current state.
			if (SingletonMonoBehaviour<HatugenManager>.Instance.IsFugaFuga()) {
				hitomi_a.VisibleOff();
				hitomi_saru.VisibleOn();
				click1.VisibleOn();
			}
		}
		
		protected override void OnViewOnlyOnce ()
		{
			base.OnViewOnlyOnce ();
		}
		
	}
}
