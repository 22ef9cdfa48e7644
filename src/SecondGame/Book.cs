/*
 * A KakudaiBase view with no click points or mobs. Init only sets its INIT and ONVIEW flag keys
 * through Utils.CreateFlagKey, and each other override just calls the base.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SecondGame
{
	public class Book : KakudaiBase
	{
		public Book()
		{
		}

		public override void Init()
		{
			base.Init();

			//キーの初期化
			this.keyInit = Utils.CreateFlagKey(this, "INIT");
			this.keyOnView = Utils.CreateFlagKey(this, "ONVIEW");
		}

		//素
		public override void InitOnlyOnce()
		{
			base.InitOnlyOnce();
		}

		//準備された素材=キー
		protected override void OnView()
		{
			Debug.Log("Kaban::OnView()");
			base.OnView();
		}

		//素
		protected override void OnViewOnlyOnce()
		{
			base.OnViewOnlyOnce();
		}

	}
}
