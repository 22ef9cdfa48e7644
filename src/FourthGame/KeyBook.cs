/*
 * A zoom view that creates its INIT and ONVIEW flag keys in Init and binds click1 to a
 * NormalAction. The remaining hooks only call KakudaiBase.
 */
using UnityEngine;
using System.Collections;


namespace FourthGame
{
    public class KeyBook : KakudaiBase
    {
        public ClickPoint click1;

        public KeyBook()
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

            // The table holds only the "target" click point and the owning "obj"; no chat,
            // callback, item or flag entries are given, unlike the actions in the room views.
            Hashtable h1;
            h1 = new Hashtable();
            h1.Add("target", click1);
            h1.Add("obj", this);

            click1.SetKey(this, new NormalAction(h1));
        }

        public override void InitOnlyOnce()
        {
            base.InitOnlyOnce();
        }

        // Update is called once per frame
        void Update()
        {
        }

        protected override void OnView()
        {
            base.OnView();
        }

        protected override void OnViewOnlyOnce()
        {
            base.OnViewOnlyOnce();
        }

    }
}
