/*
 * Sets up a riddle spot. Clicking the girl runs chat1, whose callback sets the flag
 * GIRL_NAZONAZO_A. HatugenFunc checks an answer only after that flag is set. A correct answer
 * starts chat_seikai, whose callback hides click1 and shows click2, where the shovel can then be
 * picked up through a GetItemAction.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic; // List 用

namespace SixthGame_Coast_Scene2
{
	public class Local3 : LocalBase
	{
		// Inspectorで Xform を設定
		public ClickPoint				click1;
		public ClickPoint				click2;
		public MobFade					girlMob;
		public MobSimple				shovelMob;
		private ChatState	chat1;
		private ChatState	chat2;
		private ChatState	chat3;
		private ChatState	chat_seikai;

		//--------------------------------
		public void ChatFunc1()
		{
			SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag("GIRL_NAZONAZO_A", true);
		}
		public void ChatFunc2()
		{
			SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag("GIRL_NAZONAZO_B", true);
		}
		public void ChatFunc3()
		{
			SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag("GIRL_NAZONAZO_C", true);
		}
		public void ChatFunc4()
		{
			// This is the only place in the file that shows click2, so the shovel becomes
			// reachable only after a correct answer.
			click1.VisibleOff();
			click2.VisibleOn();
		}

		//--------------------------------

		public override void Init()
		{
			base.Init();
			keyInit				= Utils.CreateFlagKey( this, FlagManager.INIT );
			keyOnView			= Utils.CreateFlagKey( this, FlagManager.ONVIEW  );
			chat1				= new ChatState( this, "chat1", ChatFunc1, null);
			chat2				= new ChatState( this, "chat2", ChatFunc2, null);
			chat3				= new ChatState( this, "chat3", ChatFunc3, null);
			chat_seikai				= new ChatState( this, "chat_seikai", ChatFunc4, null);

			Hashtable	h;
			h = new Hashtable(){
				{ "target", click1},
				{ "obj", this},
				{ "chat", chat1},
			};
			Hashtable	h2;
			h2 = new Hashtable(){
				{ "target", click2},
				{ "obj", this},
				{ "itemID", "shovel"},
				{ "mob", shovelMob}
			};
			click1.SetKey( this, new IClickState[]{new NormalAction(h)});
			click2.SetKey( this, new IClickState[]{new GetItemAction(h2)});
			girlMob.SetKey( this , 1f, null);
			shovelMob.SetKey( this);
		}
		public override void InitOnlyOnce()
		{
			base.InitOnlyOnce();
		}
		protected override void OnView()
		{
			Debug.Log("LocalMain::OnView()");
			base.OnView();
			SingletonMonoBehaviour<PlaceManager>.Instance.SetReturnArrow(Util.ChangeAreaType.local, null, null, "Main", 320);
			SingletonMonoBehaviour<PlaceManager>.Instance.CheckArrowsVisible();
		}
		protected override void OnViewOnlyOnce()
		{
			base.OnViewOnlyOnce();
		}

		//ヒント送信
		public override bool HatugenFunc( string arg, bool konaukaResult = false)
		{
			Debug.Log( arg);
			// Without flag A the answer is never checked and false is returned. For example, a
			// word sent before talking to the girl is rejected even if it is the right one.
			if( SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag( "GIRL_NAZONAZO_A" ))
			{
				// HatugenManager is asked whether arg answers GIRL_NAZONAZO_A. Only a true result
				// starts chat_seikai and returns true; a wrong answer falls through to false.
				if( SingletonMonoBehaviour<HatugenManager>.Instance.CheckAnswer( this, "GIRL_NAZONAZO_A", arg))
				{
					SingletonMonoBehaviour<ChatManager>.Instance.StartChat(chat_seikai);
					Debug.Log( "正解！！");
					return true;
				}
			}
			return false;
		}
	}
}
