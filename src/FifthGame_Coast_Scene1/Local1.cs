/*
 * Sets up a spot where using the stick_b item on click1 runs chat1, whose callback starts a
 * fade-out, and the fade-out completion handler registered in Init then loads the Sixth_Novel
 * scene. ChatFunc1 itself only calls FadeOut, so leaving the area depends on that handler being
 * set in Init.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace FifthGame_Coast_Scene1
{
	/// <summary>
	/// キー
	/// ローカル「1」
	/// 角代がいた場所
	/// </summary>
	public class Local1 : LocalBase
	{
		public ClickPoint click1;
		public MobFade mogeMob;

		private ChatState chat1;
		private UseAction state1_1;

		public Local1 ()
		{
		}

		public void ChatFunc1()
		{
			// 「お前、ドン亀ちゃうか？」（フェードアウトして、エンディングの章へ）
			SingletonMonoBehaviour<TransitionManager>.Instance.FadeOut (3f, null, 3f);
		}

		/// <summary>
		/// Registered in Init as the TransitionManager fade-out completion callback; it is the step
		/// that actually leaves this area after ChatFunc1's fade.
		/// </summary>
		public void FadeOutCompFunc()
		{
			SingletonMonoBehaviour<GameManager>.Instance.NextScene("Sixth_Novel");
		}

		public override void Init ()
		{
			base.Init ();
			keyInit = Utils.CreateFlagKey (this, "INIT");
			keyOnView = Utils.CreateFlagKey (this, "ONVIEW");

			// フェードアウトしたら呼ばれる関数セット
			SingletonMonoBehaviour<TransitionManager>.Instance.SetFadeOutCompleteFunc (FadeOutCompFunc);

			// チャットステートの初期化
			chat1 = new ChatState (this, "chat1", ChatFunc1, null, true);

			// ステートに入る引数セットを作る
			Hashtable arg0 = new Hashtable () {
				{ "target", click1 },
				{ "obj", this },
				{ "idList", new List<string>() { "stick_b" } },
				{ "useChat", chat1 }
			};

			// ステートセット
			state1_1 = new UseAction (arg0);
			// click1 responds through state1_1, a UseAction limited to the stick_b item that
			// carries chat1 as its useChat.
			click1.SetKey (this, state1_1);

			mogeMob.SetKey (this,1f,null);
		}

		public override void InitOnlyOnce ()
		{
			base.InitOnlyOnce ();
		}

		protected override void OnView ()
		{
			Debug.Log ("LocalMain::OnView()");
			base.OnView ();

			// The return arrow leads back to the Main local at offset 320.
			SingletonMonoBehaviour<PlaceManager>.Instance.SetReturnArrow (Util.ChangeAreaType.local, null, null, "Main", 320f);

			// Called after SetReturnArrow so arrow visibility reflects the arrow just set.
			SingletonMonoBehaviour<PlaceManager>.Instance.CheckArrowsVisible ();
		}

		protected override void OnViewOnlyOnce ()
		{
			base.OnViewOnlyOnce ();
		}
	}
}
