/*
 * A KakudaiBase view with no click points or mobs. Init sets only its INIT and ONVIEW flag keys
 * via Utils.CreateFlagKey, and the OnView and once-only overrides just call the base.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SecondGame
{
	public class Omori_a : KakudaiBase
	{
		public Omori_a()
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

        void Update()
        {
        }

		//準備された素材=キー
		protected override void OnView()
		{
			Debug.Log("::OnView()");
			base.OnView();
		}

		//素
		protected override void OnViewOnlyOnce()
		{
			base.OnViewOnlyOnce();
		}

	}
}
