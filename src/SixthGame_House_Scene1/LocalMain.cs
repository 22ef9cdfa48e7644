/*
 * Main room of the first house scene. Each view chooses its layout from three flags. The first
 * view plays a footstep sound, calls KonaukaReturn and starts chat1, whose callback removes the
 * kuma icon and calls FugaFugaOn. HatugenFunc passes spoken words to KonaukaManager only while
 * HITOMI_SARUGUTUWA_OFF is unset.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic; // List 用

namespace SixthGame_House_Scene1
{
	public class LocalMain : LocalBase
	{
		// Inspectorで Xform を設定
		public ClickPoint				click1;
		public ClickPoint				click2;
		public ClickPoint				click3;
		public ClickPoint				click4;
		public MobTachie				hitomi;
		public MobTachie				kuma;
		public MobSimple				boxDoorMob;
		public MobSimple				boxDoorOpenMob;
		public MobSimple				hammerMob;
		private ChatState	chat1;
		private ChangeAreaAction state2_2;


		//--------------------------------
		// クリック関数
		public void ChatFunc1()
		{
			SingletonMonoBehaviour<MemberManager>.Instance.RemoveIconById("kuma");
			SingletonMonoBehaviour<HatugenManager>.Instance.FugaFugaOn();
		}
		public void ChatFunc2()
		{
		}

		//--------------------------------

		public override void Init()
		{
			base.Init();
			keyInit				= Utils.CreateFlagKey( this, FlagManager.INIT );
			keyOnView			= Utils.CreateFlagKey( this, FlagManager.ONVIEW  );
			chat1				= new ChatState( this, "chat1", ChatFunc1, null);

			Hashtable	h;
			h = new Hashtable(){
				{ "type", Util.ChangeAreaType.local },
				{ "local", "Local2"},
				{ "xPos", 0f},
			};
			Hashtable	h2;
			h2 = new Hashtable(){
				{ "type", Util.ChangeAreaType.local },
				{ "local", "Local3"},
				{ "xPos", 0f},
			};
			Hashtable	h3;
			h3 = new Hashtable(){
				{ "target", click2},
				{ "obj", this}
			};
			Hashtable	h4;
			h4 = new Hashtable(){
				{ "target", click4},
				{ "obj", this},
				{ "itemID", "hammer"},
				{ "mob", hammerMob},
				{ "clickFlag", "GET_HAMMER"}
			};
			Hashtable	h5;
			h5 = new Hashtable(){
				{ "type", Util.ChangeAreaType.local },
				{ "local", "Local1"},
				{ "xPos", 0f},
			};
			// Kept in a field so OnView can move click2 to this same instance, which sits second
			// in its state list.
			state2_2 = new ChangeAreaAction(h5);
			click1.SetKey( this, new IClickState[]{new ChangeAreaAction(h)});
			click2.SetKey( this, new IClickState[]{new NormalAction(h3), state2_2});
			click3.SetKey( this, new IClickState[]{new ChangeAreaAction(h2)});
			// GET_HAMMER, given here as clickFlag, is the same flag OnView checks first.
			click4.SetKey( this, new IClickState[]{new GetItemAction(h4)});
			boxDoorMob.SetKey( this);
			boxDoorOpenMob.SetKey( this);
			hammerMob.SetKey( this);
			kuma.SetKey( this, TachiePosition.RIGHT, 0.3f);
			hitomi.SetKey( this, TachiePosition.CENTER, 0.3f);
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
			// Once GET_HAMMER is set, none of the visibility changes below run, so the click
			// points keep whatever state they already have.
			if( SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag( "GET_HAMMER"))
			{
			}
			else
			{	
				// BOX_DOOR_OPEN is the useFlag name given in Local2. When both it and
				// HITOMI_SARUGUTUWA_OFF are set, this branch wins and the layout shows the open
				// box with the hammer click point.
				if  (SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag( "BOX_DOOR_OPEN"))
				{
					// ハンマー取る前
					click1.VisibleOff();
					click2.VisibleOff();
					click4.VisibleOn();
					boxDoorMob.VisibleOff();
					boxDoorOpenMob.VisibleOn();
				}
				else
				{
					if  (SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag( "HITOMI_SARUGUTUWA_OFF"))
					{
						SingletonMonoBehaviour<PlaceManager>.Instance.SetRightArrow(Util.ChangeAreaType.scene, null, "Scene2", null, 0);
						click1.VisibleOn();
						// click2 leaves its NormalAction for state2_2 and from then on leads to
						// Local1.
						click2.SetState(state2_2);
						click3.VisibleOn();
					}
				}
			}
			// This check runs after all the branches, so the right arrow to Scene2 is set whenever
			// the flag holds. For example, with GET_HAMMER and this flag both set, this is the
			// only call that sets it.
			if  (SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag( "HITOMI_SARUGUTUWA_OFF"))
			{
				SingletonMonoBehaviour<PlaceManager>.Instance.SetRightArrow(Util.ChangeAreaType.scene, null, "Scene2", null, 0);
			}
			SingletonMonoBehaviour<PlaceManager>.Instance.CheckArrowsVisible();
		}
		protected override void OnViewOnlyOnce()
		{
			base.OnViewOnlyOnce();
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySe( "woodfloor1", 1f, -1);
			SingletonMonoBehaviour<KonaukaManager>.Instance.KonaukaReturn();
			SingletonMonoBehaviour<ChatManager>.Instance.StartChat(chat1);
		}
		// ヒントんごを受け取ったあとの処理関数

		public override bool HatugenFunc( string arg, bool konaukaResult = false)
		{
			Debug.Log( arg);
			// The base result is discarded; only the flag check and KonaukaManager decide what is
			// returned.
			base.HatugenFunc( arg, false);
			// Once HITOMI_SARUGUTUWA_OFF is set, every word is rejected here with false.
			if( SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag( "HITOMI_SARUGUTUWA_OFF"))return false;
			else
			{
				// A true result from KonaukaManager is passed straight back; anything else ends in
				// false.
				if( SingletonMonoBehaviour<KonaukaManager>.Instance.HatugenFunc(arg))
				{
					return true;
				}
			}
			return false;
		}
	}
}
