/*
 * Command handlers for chat script lines. Each class reports its tag and receives the line already
 * split on ':', with command[0] holding the tag, and reads its arguments at fixed positions. The
 * mob commands change visibility, fades or animation state only when not in CONTINUE_MODE. The
 * follow-up step named by doFlag_type runs in both modes.
 */
using UnityEngine;

/// <summary>
/// A chat line command: ChatManager runs it for a line "Tag:...", split on ':'.
/// </summary>
public interface ICommandChat
{
	string Tag { get; }

	void Command(string[] command);
}



	public class CommandChatCheatEye : ICommandChat
	{
		public string Tag
		{
			get { return "cheatEye"; }
		}

		public void Command( string[] command )
		{
			// The cheat effect is applied only outside continue mode, but the message from
			// command[1] and command[2] is shown either way.
			if( !GameManager.Instance.CONTINUE_MODE )
			{
				SingletonMonoBehaviour<CheatEyeManager>.Instance.ApplyCheatEye();
			}
			SingletonMonoBehaviour<ChatManager>.Instance.SayChatWindow( command[1], command[2] );
		}
	}



	public class CommandChatKey : ICommandChat
	{
		public string Tag
		{
			get { return "key"; }
		}

		public void Command( string[] command )
		{
			// Only command[1] is used; it is passed to WriteKeyAction.
			SingletonMonoBehaviour<ChatManager>.Instance.WriteKeyAction( command[1] );
		}
	}



	public class CommandChatMob : ICommandChat
	{
		public string Tag
		{
			get { return "mob"; }
		}

		public void Command( string[] command )
		{

			// Reads indices 1 to 7, so a line with fewer than eight fields throws
			// IndexOutOfRangeException before anything happens.
			string mob01_target = command[1];
			string mob01_functype = command[2];
			string mob02_target = command[3];
			string mob02_functype = command[4];

			string doFlag_type = command[5];
			string doFlag_uniqueKeyOrUseChat = command[6];
			string doFlag_lastPar = command[7];

            Debug.Log("ChatMOB コンティニューモード ＞ " + GameManager.Instance.CONTINUE_MODE);
            Debug.Log(" ＞ " + doFlag_uniqueKeyOrUseChat);
            if ( !GameManager.Instance.CONTINUE_MODE ) // コンティニューモードの時は実行しません。
			{
                Debug.Log("<color=red>チャットMOB処理！！</color>");
                var mob01 = GetMobSimpleCurrentFromPlace( mob01_target );
                Debug.Log(mob01.name);
                // "on" and "off" act on any mob; "fadein" and "fadeout" act only if the mob
                // implements IFadeInOut. Any other value does nothing.
                if ( mob01_functype == "on" )
				{
					mob01.VisibleOn();
				}
				else if ( mob01_functype == "off" )
				{
					mob01.VisibleOff();
				}
				else if( mob01_functype == "fadein" && mob01 is IFadeInOut )
				{
					( mob01 as IFadeInOut ).FadeIn();
				}
				else if( mob01_functype == "fadeout" && mob01 is IFadeInOut )
				{
					( mob01 as IFadeInOut ).FadeOut();
				}

				// The second mob is optional; an empty or null field skips it, and its functype is
				// then ignored.
				if ( !string.IsNullOrEmpty( mob02_target ) ) // mob02_target が空の場合は、実行しない。
				{
					var mob02 = GetMobSimpleCurrentFromPlace( mob02_target );
                    Debug.Log(mob02.name);
                    if ( mob02_functype == "on" )
					{
						mob02.VisibleOn();
					}
					else if ( mob02_functype == "off" )
					{
						mob02.VisibleOff();
					}
					else if( mob02_functype == "fadein" && mob02 is IFadeInOut )
					{
						( mob02 as IFadeInOut ).FadeIn();
					}
					else if( mob02_functype == "fadeout" && mob02 is IFadeInOut )
					{
						( mob02 as IFadeInOut ).FadeOut();
					}
				}
			}


			// Exactly one follow-up runs, chosen by doFlag_type; an unknown type runs none.
			if( doFlag_type == "normal" )
			{
                SingletonMonoBehaviour<ChatManager>.Instance.WriteAction ( doFlag_uniqueKeyOrUseChat );
			}
			else if( doFlag_type == "key" )
			{
                SingletonMonoBehaviour<ChatManager>.Instance.WriteKeyAction ( doFlag_uniqueKeyOrUseChat );
			}
			else if( doFlag_type == "say" )
			{
                SingletonMonoBehaviour<ChatManager>.Instance.SayChatWindow( doFlag_uniqueKeyOrUseChat, doFlag_lastPar );
			}
			else if( doFlag_type == "sound" )
			{
				float vol;
				try
				{
					// A volume field that cannot be parsed falls back to 1.0. For example, "0.5"
					// gives 0.5, while "abc" or a null field gives 1.0. InvariantCulture makes "."
					// the decimal mark whatever the device locale.
					vol = float.Parse( doFlag_lastPar, System.Globalization.CultureInfo.InvariantCulture );
				}
				catch
				{
					vol = 1.0f;
				}
                SingletonMonoBehaviour<SoundManager>.Instance.PlaySe( doFlag_uniqueKeyOrUseChat, vol );
			}
		}

		/// <summary>
		/// Searches the children of tmpKakudai while KakudaiManager shows it, and otherwise the
		/// current local place. A name that matches no child leaves obj null, and the GetComponent
		/// call then throws NullReferenceException.
		/// </summary>
		MobSimple GetMobSimpleCurrentFromPlace( string name )
		{
            Debug.Log("GetMobSimpleCurrentFromPlace:: " + name);
			Transform obj;
			if ( KakudaiManager.Instance.show )
			{
				obj = KakudaiManager.Instance.tmpKakudai.Find( name );
			}
			else
			{
				obj = PlaceManager.Instance.Local.transform.Find( name );
			}
			return obj.GetComponent<MobSimple>();
		}
	}



	public class CommandChatMobAnimeState : ICommandChat
	{
		public string Tag
		{
			get { return "mobAnimeState"; }
		}

		public void Command( string[] command )
		{

			string mobAnimeUI_target = command[1];
			string mobAnimeUI_state = command[2];
			// Convert.ToBoolean accepts "true" or "false" in any case; other text throws
			// FormatException.
			bool mobAnimeUI_loop = System.Convert.ToBoolean( command[3] );

			string doFlag_type = command[4];
			string doFlag_uniqueKeyOrUseChat = command[5];
			string doFlag_lastPar = command[6];


			if ( !GameManager.Instance.CONTINUE_MODE ) // コンティニューモードの時は実行しません。
			{
				var mobAnimeUI = SingletonMonoBehaviour<ChatManager>.Instance.GetMobAnimeUICurrentFromPlace( mobAnimeUI_target );
				mobAnimeUI.SetState( 0, mobAnimeUI_state, mobAnimeUI_loop );
			}

			// This command supports only the "say" and "normal" follow-ups; "key" and "sound" do
			// nothing here.
			if( doFlag_type == "say" )
			{
				SingletonMonoBehaviour<ChatManager>.Instance.SayChatWindow( doFlag_uniqueKeyOrUseChat, doFlag_lastPar );
			}
			else if( doFlag_type == "normal" ) 
			{
				SingletonMonoBehaviour<ChatManager>.Instance.WriteAction ( doFlag_uniqueKeyOrUseChat );
			}

		}
		

	}



	public class CommandChatMobAnimeVisible : ICommandChat
	{
		public string Tag
		{
			get { return "mobAnimeVisible"; }
		}

		public void Command( string[] command )
		{

			string mobAnimeUI_target = command[1];
			string mobAnimeUI_visible = command[2];

			string doFlag_type = command[3];
			string doFlag_uniqueKeyOrUseChat = command[4];
			// The field order differs from mobAnimeState: state and loop come after the doFlag
			// fields, at 5 and 6. They are parsed even for "off", so that line still needs seven
			// fields.
			string mobAnimeUI_state = command[5];
			bool mobAnimeUI_loop = System.Convert.ToBoolean( command[6] );


			if ( !GameManager.Instance.CONTINUE_MODE ) // コンティニューモードの時は実行しません。
			{
				var mobAnimeUI = SingletonMonoBehaviour<ChatManager>.Instance.GetMobAnimeUICurrentFromPlace( mobAnimeUI_target );

                if (mobAnimeUI_visible == "on") {
					// The state is set before the object is shown.
					mobAnimeUI.SetState( 0, mobAnimeUI_state, mobAnimeUI_loop );
					mobAnimeUI.VisibleOn();
				}
				else if ( mobAnimeUI_visible == "off")
				{
					mobAnimeUI.VisibleOff();
				}
			}

			if ( doFlag_type == "normal" )
			{
				SingletonMonoBehaviour<ChatManager>.Instance.WriteAction ( doFlag_uniqueKeyOrUseChat );
			}
			else if( doFlag_type == "key" )
			{
				SingletonMonoBehaviour<ChatManager>.Instance.WriteKeyAction ( doFlag_uniqueKeyOrUseChat );
			}

		}
		

	}
