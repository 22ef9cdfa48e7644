/*
 * Hub view of this coast scene. click1, click2 and click3 each carry a single ChangeAreaAction,
 * leading to Local1, Local2 and Local3 with xPos 0. click4 carries only a NormalAction. Each view
 * plays the sea15loop BGM with 0.3, sets a right arrow to the scene Scene1 and then rechecks which
 * arrows show.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic; // List 用

namespace SixthGame_Coast_Scene2
{
	public class LocalMain : LocalBase
	{
		// Inspectorで Xform を設定
		public ClickPoint				click1;
		public ClickPoint				click2;
		public ClickPoint				click3;
		public ClickPoint				click4;
		private ChatState	chat1;


		//--------------------------------
		// クリック関数
		public void ClickFunc()
		{
		}


		//--------------------------------

		public override void Init()
		{
			base.Init();
			keyInit				= Utils.CreateFlagKey( this, FlagManager.INIT );
			keyOnView			= Utils.CreateFlagKey( this, FlagManager.ONVIEW  );

			// The three area tables differ only in the local name. Adding another destination
			// means another table of the same shape plus its own click point.
			Hashtable	h1;
			h1 = new Hashtable(){
				{ "type", Util.ChangeAreaType.local },
				{ "local", "Local1"},
				{ "xPos", 0f},
			};
			Hashtable	h2;
			h2 = new Hashtable(){
				{ "type", Util.ChangeAreaType.local },
				{ "local", "Local2"},
				{ "xPos", 0f},
			};
			Hashtable	h3;
			h3 = new Hashtable(){
				{ "type", Util.ChangeAreaType.local },
				{ "local", "Local3"},
				{ "xPos", 0f},
			};
			Hashtable	h4;
			h4 = new Hashtable(){
				{ "target", click4},
				{ "obj", this}
			};
			click1.SetKey( this, new IClickState[]{new ChangeAreaAction(h1)});
			click2.SetKey( this, new IClickState[]{new ChangeAreaAction(h2)});
			click3.SetKey( this, new IClickState[]{new ChangeAreaAction(h3)});
			click4.SetKey( this, new IClickState[]{new NormalAction(h4)});
		}
		public override void InitOnlyOnce()
		{
			base.InitOnlyOnce();
		}
		protected override void OnView()
		{
			Debug.Log("LocalMain::OnView()");
			base.OnView();
		SingletonMonoBehaviour<SoundManager>.Instance.PlayBgm("sea15loop", 0.3f);
		SingletonMonoBehaviour<PlaceManager>.Instance.SetRightArrow(Util.ChangeAreaType.scene, null, "Scene1", null, 320);
		// Comes after SetRightArrow so that the arrow just set is included in the visibility
		// check.
		SingletonMonoBehaviour<PlaceManager>.Instance.CheckArrowsVisible();
		}
		protected override void OnViewOnlyOnce()
		{
			base.OnViewOnlyOnce();
		}
	}
}
