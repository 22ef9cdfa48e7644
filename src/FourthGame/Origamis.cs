/*
 * A zoom view of the collected origami. Init creates its INIT and ONVIEW flag keys and registers
 * the four origami mobs with this view. Each OnView then turns on the mob for every origami whose
 * GET_ORIGAMI_A to GET_ORIGAMI_D small flag is set. This view only switches mobs on and never off.
 */
using UnityEngine;


namespace FourthGame
{
    public class Origamis : KakudaiBase
    {
        public MobSimple origamiAMob;
        public MobSimple origamiBMob;
        public MobSimple origamiCMob;
        public MobSimple origamiDMob;

        public Origamis()
        {
        }

        public void ChatFunc1()
        {
        }

        public override void Init()
        {
            base.Init();

            keyInit = Utils.CreateFlagKey(this, "INIT");
            keyOnView = Utils.CreateFlagKey(this, "ONVIEW");

            // All four mobs are registered here so that OnView can switch them on by flag.
            origamiAMob.SetKey(this);
            origamiBMob.SetKey(this);
            origamiCMob.SetKey(this);
            origamiDMob.SetKey(this);
        }

        public override void InitOnlyOnce()
        {
            base.InitOnlyOnce();
        }

        private void Update()
        {
        }

        protected override void OnView()
        {
            base.OnView();


            // The flag names must match the "clickFlag" values set by the pickup spots, such as
            // GET_ORIGAMI_A in MyRoom Scene1 and GET_ORIGAMI_B in MyRoom Scene2.
            if (SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag("GET_ORIGAMI_A"))
            {
                // The four flags are checked independently: with only A and C set, just those two
                // mobs appear and B and D stay as they were.
                origamiAMob.VisibleOn();
            }

            if (SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag("GET_ORIGAMI_B"))
            {
                origamiBMob.VisibleOn();
            }

            if (SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag("GET_ORIGAMI_C"))
            {
                origamiCMob.VisibleOn();
            }

            if (SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag("GET_ORIGAMI_D"))
            {
                origamiDMob.VisibleOn();
            }
        }

        protected override void OnViewOnlyOnce()
        {
            base.OnViewOnlyOnce();
        }
    }
}
