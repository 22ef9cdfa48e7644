/*
 * Sets up a close-up view with one click point whose first state accepts the item origami_a and
 * names USE_ORIGAMI_TO_FUDA as its useFlag. UseFunction then plays the konauka sound, shows the
 * particle effect and moves the click point on to state1_2.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic; // List 用

namespace SeventhGame
{
	public class Fuda : KakudaiBase
	{
		// Inspectorで Xform を設定
		public ClickPoint				click1;
		public MobSimple fudaMob;
		public MobParticleOneShot konaParticle;
		private NormalAction state1_2;


		//--------------------------------
		// クリック関数
		private void UseFunction()
		{
			SingletonMonoBehaviour<SoundManager>.Instance.PlaySe("konauka", 1f, -1);
			konaParticle.VisibleOn();
			// Passes the same NormalAction instance that sits second in click1's state list, which
			// is why Init stores it in a field.
			click1.SetState(state1_2);
		}


		//--------------------------------

		public override void Init()
		{
			base.Init();
			keyInit				= Utils.CreateFlagKey( this, FlagManager.INIT );
			keyOnView			= Utils.CreateFlagKey( this, FlagManager.ONVIEW  );

			Hashtable	h;
			h = new Hashtable(){
				{ "target", click1},
				{ "obj", this},
				{ "idList", new List<string>{ "origami_a"}},
				{ "leaveTarget", true},
				{ "useFunc", (System.Action)UseFunction},
				{ "useFlag", "USE_ORIGAMI_TO_FUDA"}
			};
			Hashtable	h2;
			h2 = new Hashtable(){
				{ "target", click1},
				{ "obj", this}
			};
			// Built before the SetKey call so that the instance in the list and the one
			// UseFunction hands to SetState are the same object.
			state1_2 = new NormalAction(h2);
			click1.SetKey( this, new IClickState[]{
				new UseAction(h), 
				state1_2
			});
			fudaMob.SetKey( this);
			konaParticle.SetKey( this);
		}
		public override void InitOnlyOnce()
		{
			base.InitOnlyOnce();
		}
		protected override void OnView()
		{
			Debug.Log("hitomi_school::OnView()");
			base.OnView();
		}
		protected override void OnViewOnlyOnce()
		{
			base.OnViewOnlyOnce();
		}
	}
}
