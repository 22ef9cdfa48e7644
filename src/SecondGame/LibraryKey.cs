/*
 * A KakudaiBase view with no click points or mobs. Init only creates its INIT and ONVIEW flag keys
 * with Utils.CreateFlagKey, and the other overrides just call the base.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SecondGame
{
	public class LibraryKey : KakudaiBase
	{
		public LibraryKey()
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
			base.OnView();
		}

		//素
		protected override void OnViewOnlyOnce()
		{
			base.OnViewOnlyOnce();
		}

	}
}
