/*
 * Sub-area of the final scene, with a click point that moves through three states: a plain action,
 * a use action that takes origami_a, and a plain action afterwards. UseFunc1 shows the origami,
 * moves the click point to its last state and removes the origami icon. OnView switches to the use
 * state only when USE_ORIGAMI_TO_FUDA is set and USE_ORIGAMI_TO_TRAP is not. LocalMain needs both
 * flags to allow the call.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using Lanvavan;

namespace SeventhGame_Last_Scene1
{
	public class Local1 : LocalBase
	{
		public ClickPoint click1;

        public MobSimple origamiMob;


        ChatState useChat1;

		UseAction state1_2;
		NormalAction state1_3;

		public Local1() { }

        public void UseFunc1()
        {
            origamiMob.VisibleOn();
            // state1_3 is the same instance given to SetKey, so SetState can select it.
            click1.SetState(state1_3);
            SingletonMonoBehaviour<ItemManager>.Instance.RemoveIconById("origami_a");
        }

		public override void Init()
		{
			base.Init();
			keyInit = Utils.CreateFlagKey(this, "INIT");
			keyOnView = Utils.CreateFlagKey(this, "ONVIEW");

            useChat1 = new ChatState(this, "useChat1", UseFunc1);
            var state1_0_0 = new Hashtable()
			{
				{ "target", click1 },
				{ "obj", this }
			};
			// UseFunc1 is given both as the callback of useChat1 and as useFunc in this table.
			var state1_1_0 = new Hashtable()
			{
				{ "target", click1 },
				{ "obj", this },
                { "idList", new List<string>(){"origami_a"} },
                { "leaveTarget", true },
				{ "useChat", useChat1 },
				{ "useFunc", new Action(UseFunc1) },
                { "useFlag", "USE_ORIGAMI_TO_TRAP" }
			};
			var state1_2_0 = new Hashtable()
			{
				{ "target", click1 },
				{ "obj", this }
			};


			state1_2 = new UseAction( state1_1_0 );
			state1_3 = new NormalAction( state1_2_0 );

			click1.SetKey(this, new IClickState[]
				{
					new NormalAction( state1_0_0 ),
					state1_2,
					state1_3
                }
			);

            origamiMob.SetKey(this);
		}
		public override void InitOnlyOnce()
		{
			base.InitOnlyOnce();
		}

		protected override void OnView()
		{
			Debug.Log("LocalMain::OnView()");
			base.OnView();

            // Once USE_ORIGAMI_TO_TRAP is set, the click point is left in whatever state it has.
            // The use state is entered here only when the fuda flag is set without the trap flag.
            if( SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag( "USE_ORIGAMI_TO_TRAP" ) )
			{
			}
            else if( SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag( "USE_ORIGAMI_TO_FUDA" ) )
			{
                click1.SetState( state1_2 );
			}
			// Returns to Main with 0 as the final argument, unlike the -320 used in the other
			// scene's Local1.
			SingletonMonoBehaviour<PlaceManager>.Instance.SetReturnArrow(Util.ChangeAreaType.local, null, null, "Main", 0);
			SingletonMonoBehaviour<PlaceManager>.Instance.CheckArrowsVisible();       
		}

		protected override void OnViewOnlyOnce()
		{
			base.OnViewOnlyOnce();
		}
	}
}
