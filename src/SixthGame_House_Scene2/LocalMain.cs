/*
 * Runs the door and bear sequence of the second house scene. click1 first accepts origami_a, and
 * UseFunction1 then moves it to state1_2. That state accepts the hammer, names USE_HAMMER_DOOR as
 * its useFlag and runs useChat2, whose callback resets the arrows, hides click1 and click2, shows
 * click3 and the bear and removes the door. Using the hammer on click3 runs useChat3, which shows
 * area, a place change to Coast2. The left arrow to Scene1 is offered only until USE_HAMMER_DOOR
 * is set.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic; // List 用

namespace SixthGame_House_Scene2
{
	public class LocalMain : LocalBase
	{
		// Inspectorで Xform を設定
		public ClickPoint				click1;
		public ClickPoint				click2;
		public ClickPoint				click3;
		public ClickPoint				area;
		public MobFade					kumaMob;
		public MobFade					freeMob;
		public MobSimple				doorMob;
		public MobParticleOneShot		attackParticle;
		private ChatState	useChat1;
		private ChatState	useChat2;
		private ChatState	useChat3;
		private UseAction state1_2;
		private ChangeAreaAction state1_3;


		//--------------------------------
		// クリック関数
		public void ClickFunc()
		{
		}
		public void UseChatFunc2()
		{
			// InitArrows runs before CheckArrowsVisible, so the check applies to the reset arrows
			// and not to the Scene1 arrow set in OnView.
			SingletonMonoBehaviour<PlaceManager>.Instance.InitArrows();
			SingletonMonoBehaviour<PlaceManager>.Instance.CheckArrowsVisible();
			click1.VisibleOff();
			click2.VisibleOff();
			click3.VisibleOn();
			kumaMob.VisibleOn();
			doorMob.VisibleOff();
			SingletonMonoBehaviour<ChatManager>.Instance.SingleChatMessage("KUMA_APPAIR");	
		}
		public void UseChatFunc3()
		{
			// area is shown only here, so the move to Coast2 opens only after the hammer is used
			// on click3.
			area.VisibleOn();
		}
		public void UseFunction1()
		{
			// Swaps click1 from the origami state to the hammer state. Without this step the
			// hammer could never be used on the door.
			click1.SetState(state1_2);
		}

		//--------------------------------

		public override void Init()
		{
			base.Init();
			keyInit				= Utils.CreateFlagKey( this, FlagManager.INIT );
			keyOnView			= Utils.CreateFlagKey( this, FlagManager.ONVIEW  );
			useChat1				= new ChatState( this, "useChat1", null, null);
			useChat2				= new ChatState( this, "useChat2", UseChatFunc2, null);
			useChat3				= new ChatState( this, "useChat3", UseChatFunc3, null);

			Hashtable	h;
			h = new Hashtable(){
				{ "target", click1},
				{ "obj", this},
				{ "idList", new List<string>{ "origami_a"}},
				{ "leaveTarget", true},
				{ "useChat", useChat1},
				{ "useFunc", (System.Action)UseFunction1}
			};
			Hashtable	h2;
			h2 = new Hashtable(){
				{ "target", click1},
				{ "obj", this},
				{ "idList", new List<string>{ "hammer"}},
				{ "useChat", useChat2},
				{ "useFlag", "USE_HAMMER_DOOR"}
			};
			Hashtable	h3;
			h3 = new Hashtable(){
				{ "type", Util.ChangeAreaType.local },
				{ "local", "Local1"},
				{ "xPos", 0f},
			};
			Hashtable	h4;
			h4 = new Hashtable(){
				{ "type", Util.ChangeAreaType.place },
				{ "place", "Coast2"},
				{ "xPos", -100f},
			};
			Hashtable	h5;
			h5 = new Hashtable(){
				{ "target", click3},
				{ "obj", this},
				{ "idList", new List<string>{ "hammer"}},
				{ "useChat", useChat3}
			};
			// Kept in a field and listed second so UseFunction1 can switch click1 to this
			// instance. The hammer on click3 goes through a separate UseAction built from h5.
			state1_2 = new UseAction(h2);
			click1.SetKey( this, new IClickState[]{
				new UseAction(h),
				state1_2
			});
			click2.SetKey( this, new IClickState[]{
				new ChangeAreaAction(h3),
			});
			click3.SetKey( this, new IClickState[]{
				new UseAction(h5),
			});
			area.SetKey( this, new IClickState[]{
				new ChangeAreaAction(h4),
			});
			kumaMob.SetKey( this, 0.5f, null);
			freeMob.SetKey( this, 0.5f, null);
			doorMob.SetKey( this);
			attackParticle.SetKey( this);
		}
		public override void InitOnlyOnce()
		{
			base.InitOnlyOnce();
		}
		protected override void OnView()
		{
			Debug.Log("LocalMain::OnView()");
			base.OnView();

			SingletonMonoBehaviour<SoundManager>.Instance.StopBgm();
			// USE_HAMMER_DOOR is the useFlag of state1_2. Once it is set, later views set no left
			// arrow, so the way back to Scene1 closes.
			if( SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag( "USE_HAMMER_DOOR"))
			{
			}
			else
			{
				SingletonMonoBehaviour<PlaceManager>.Instance.SetLeftArrow(Util.ChangeAreaType.scene, null, "Scene1", null, -320);
			}
			SingletonMonoBehaviour<PlaceManager>.Instance.CheckArrowsVisible();
		}
		protected override void OnViewOnlyOnce()
		{
			base.OnViewOnlyOnce();
			SingletonMonoBehaviour<KonaukaManager>.Instance.KonaukaReturn();
		}
	}
}
