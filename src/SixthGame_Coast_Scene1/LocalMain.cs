/*
 * Sets up the first coast view, where hitomi_private joins on first entry and the bear joins
 * later. InitOnlyOnce adds the member and shows hitomi. It also grants memo and origamis with no
 * message and makes the four KonaukaManager OK calls, and OnViewOnlyOnce then opens chat1.
 * Whenever GET_MONSHO is set on a view, chat2 starts; its callback fades the bear out, sets
 * JOIN_KUMA and adds the kuma member.
 */
using UnityEngine;
using System.Collections;

namespace SixthGame_Coast_Scene1
{
	public class LocalMain : LocalBase
	{
		public ClickPoint click1;
		public ClickPoint click2;
		
		public MobTachie hitomi;
		public MobTachie kuma;
		
		private ChatState chat1;
		
		private ChatState chat2;

		public LocalMain ()
		{
		}
		
		public void ClickFunc () 
		{
			
		}

		/// <summary>
		/// 会話終了後に実行
		/// </summary>
		public void ChatFunc2 () 
		{
			// JOIN_KUMA is one of the two flags that Local1 in Scene2 accepts to switch its click1
			// to the dialog.
			kuma.FadeOut();
			SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag("JOIN_KUMA", true);
			SingletonMonoBehaviour<MemberManager>.Instance.SetMemberByID("kuma", string.Empty, false);
		}
		
		public override void Init ()
		{
			base.Init ();
			
			keyInit = Utils.CreateFlagKey(this, "INIT");
			keyOnView = Utils.CreateFlagKey(this, "ONVIEW");
			// chat1 has no end callback; it only plays the first-entry conversation.
			chat1 = new ChatState(this, "chat1", null, null, false);
			chat2 = new ChatState(this, "chat2", ChatFunc2, null, false);
			
			Hashtable action1 = new Hashtable(){
				{"target", click1},
				{"obj", this},
			};
			Hashtable action2 = new Hashtable(){
				{"target", click2},
				{"obj", this},
			};
			
			click1.SetKey (this, new NormalAction (action1));
			click2.SetKey (this, new NormalAction (action2));
			
			hitomi.SetKey(this, TachiePosition.RIGHT, 0.5f);
			kuma.SetKey(this, TachiePosition.RIGHT, 1f);
			
		}

		public override void InitOnlyOnce ()
		{
			base.InitOnlyOnce ();
			
			SingletonMonoBehaviour<MemberManager>.Instance.SetMemberByID("hitomi_private", string.Empty, true);
			hitomi.VisibleOn();
			
			// These repeat the four KonaukaManager OK calls that the fifth game's coast makes
			// after stick_a is used.
			SingletonMonoBehaviour<ItemManager>.Instance.SetItemByIdWithNoMessage("memo", true);
			SingletonMonoBehaviour<ItemManager>.Instance.SetItemByIdWithNoMessage("origamis", true);
			SingletonMonoBehaviour<KonaukaManager>.Instance.SetMemoOK();
			SingletonMonoBehaviour<KonaukaManager>.Instance.SetWeatherOK();
			SingletonMonoBehaviour<KonaukaManager>.Instance.SetReadyOK();
			SingletonMonoBehaviour<KonaukaManager>.Instance.SetKonaukaGenkiOK();
		}
		
		protected override void OnView ()
		{
			Debug.Log ("LocalMain::OnView()");
			
			base.OnView ();
			
			SingletonMonoBehaviour<SoundManager>.Instance.PlayBgm("sea15loop", 0.3f, false);
			
			// GET_MONSHO comes from picking up the small hammer in Scene2; returning here with it
			// set starts the bear-joining chat, which StartChat runs only until it has ended once.
			if (SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag ("GET_MONSHO")) {
				SingletonMonoBehaviour<ChatManager>.Instance.StartChat(chat2);
			}
			SingletonMonoBehaviour<PlaceManager>.Instance.SetLeftArrow(Util.ChangeAreaType.scene, null, "Scene2", null, -320f);
			SingletonMonoBehaviour<PlaceManager>.Instance.CheckArrowsVisible();
		}
		
		protected override void OnViewOnlyOnce ()
		{
			base.OnViewOnlyOnce ();
			SingletonMonoBehaviour<ChatManager>.Instance.StartChat(chat1);
		}
	}
}
