/*
 * Runs a sequence puzzle. click5 first starts chat1, and ChatFunc1 switches it to a bin2
 * UseAction. Its chat2 fades in four water mobs, shows click1 to click4 and hides click5. Each
 * click pops its mob, queues a digit and calls CheckAnswer. The sequence 2341 sets NEED_CONBINI,
 * clears the puzzle, shows waterParticle, and moves click5 to an emptyBottle1 use. Its chat4 fades
 * out, and the completion callback loads Eyecatch1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Linq;

namespace ThirdGame_Landavan_Scene1
{
public class XXX : LocalBase 
{
	public ClickPoint click1;
	public ClickPoint click2;
	public ClickPoint click3;
	public ClickPoint click4;
	public ClickPoint click5;
	public MobFade mizuMob;
	public MobFade mizuMob2;
	public MobFade mizuMob3;
	public MobFade mizuMob4;
	public MobParticle waterParticle;
	public MobSimple kakudaiMob;
	public MobSimple kakudai2Mob;
	public MobSimple kakudai3Mob;
	private ChatState chat1;
	private ChatState chat2;
	private ChatState chat3;
	private ChatState chat4;
	private UseAction action5_2;
	private UseAction action5_3;
	/// <summary>
	/// Built with size 4 in Init. CheckAnswer compares only once GetArray returns four entries.
	/// </summary>
	private FixedSizeQueue<string> answer;

	//--------------------------------------------------
	public XXX(){
	}

	//--------------------------------------------------
	public void ChatFunc1()
	{
		// Runs when chat1 finishes, so the bin2 use can only follow the first chat.
		click5.SetState(action5_2);
	}

	public void ChatFunc2()
	{
		mizuMob.FadeIn();
		mizuMob2.FadeIn();
		mizuMob3.FadeIn();
		mizuMob4.FadeIn();

		click1.VisibleOn();
		click2.VisibleOn();
		click3.VisibleOn();
		click4.VisibleOn();
		// click5 stays hidden while the four points are active, and CorrectAnswerFunc shows it
		// again.
		click5.VisibleOff();
	}

	public void ChatFunc3()
	{
	}

	public void ChatFunc4()
	{
		// The scene change happens in FadeOutCompFunc, which Init registers as the fade-out
		// complete callback.
		TransitionManager.Instance.FadeOut(5f, null, 2.0f);
	}

	public void FadeOutCompFunc()
	{
		GameManager.Instance.NextScene("Eyecatch1");
	}

	public void ClickFunc1()
	{
		mizuMob.PopScale(1.1f, 0.5f);
		// The four click functions differ only in their mob and the digit they queue.
		answer.Enqueue("1");
		CheckAnswer();
	}

	public void ClickFunc2()
	{
		mizuMob2.PopScale(1.1f, 0.5f);
		answer.Enqueue("2");
		CheckAnswer();
	}

	public void ClickFunc3()
	{
		mizuMob3.PopScale(1.1f, 0.5f);
		answer.Enqueue("3");
		CheckAnswer();
	}

	public void ClickFunc4()
	{
		mizuMob4.PopScale(1.1f, 0.5f);
		answer.Enqueue("4");
		CheckAnswer();
	}

	void CheckAnswer()
	{
		string[] ans = answer.GetArray();

		//4つそろったらアンサーチェック
		if(ans.Length != 4){
			// With fewer than four entries nothing is compared.
			return;
		}
		string ansText = string.Join("", ans);
		Debug.Log(ansText);
		// For example, clicks 2, 3, 4, 1 join to 2341 and succeed. A full wrong sequence such as
		// 1234 just returns, and nothing is cleared here.
		if(ansText == "2341"){
			CorrectAnswerFunc();
		}
	}

	void CorrectAnswerFunc()
	{
		// NEED_CONBINI is set at this point in the class.
		FlagManager.Instance.SetSmallFlag("NEED_CONBINI", true);
		
		click1.VisibleOff();
		click2.VisibleOff();
		click3.VisibleOff();
		click4.VisibleOff();
		mizuMob.VisibleOff();
		mizuMob2.VisibleOff();
		mizuMob3.VisibleOff();
		mizuMob4.VisibleOff();

		waterParticle.VisibleOn();
		// click5 goes straight to the emptyBottle1 use and is shown again after ChatFunc2 hid it.
		click5.SetState(action5_3);
		click5.VisibleOn();
		ChatManager.Instance.StartChat(chat3);
	}
	//--------------------------------------------------

    public override void Init()
    {
    	base.Init();
    	keyInit = Utils.CreateFlagKey(this, "INIT");
    	keyOnView = Utils.CreateFlagKey(this, "ONVIEW");

    	// It is registered in Init so it is in place before ChatFunc4 starts the fade.
    	TransitionManager.Instance.SetFadeOutCompleteFunc(new System.Action(FadeOutCompFunc));

    	chat1 = new ChatState(this, "chat1", new System.Action(ChatFunc1), null, false);
    	chat2 = new ChatState(this, "chat2", new System.Action(ChatFunc2), null, false);
    	chat3 = new ChatState(this, "chat3", new System.Action(ChatFunc3), null, false);
    	// chat4 is the one chat here built with true as its last argument.
    	chat4 = new ChatState(this, "chat4", new System.Action(ChatFunc4), null, true);
    	answer = new FixedSizeQueue<string>(4);

		Hashtable clickArgs1 = new Hashtable();
		clickArgs1.Add("target", click1);
		clickArgs1.Add("obj", this);
		clickArgs1.Add("clickFunc", new System.Action(ClickFunc1));

		Hashtable clickArgs2 = new Hashtable();
		clickArgs2.Add("target", click2);
		clickArgs2.Add("obj", this);
		clickArgs2.Add("clickFunc", new System.Action(ClickFunc2));

		Hashtable clickArgs3 = new Hashtable();
		clickArgs3.Add("target", click3);
		clickArgs3.Add("obj", this);
		clickArgs3.Add("clickFunc", new System.Action(ClickFunc3));

		Hashtable clickArgs4 = new Hashtable();
		clickArgs4.Add("target", click4);
		clickArgs4.Add("obj", this);
		clickArgs4.Add("clickFunc", new System.Action(ClickFunc4));

		Hashtable clickArgs5_1 = new Hashtable();
		clickArgs5_1.Add("target", click5);
		clickArgs5_1.Add("obj", this);
		clickArgs5_1.Add("chat", chat1);


		Hashtable clickArgs5_2 = new Hashtable();
		clickArgs5_2.Add("target", click5);
		clickArgs5_2.Add("obj", this);
		clickArgs5_2.Add("idList", new List<string>{"bin2"});
		clickArgs5_2.Add("useChat", chat2);
		// action5_2 and action5_3 are stored in fields because ChatFunc1 and CorrectAnswerFunc
		// switch click5 to these same instances.
		action5_2 = new UseAction(clickArgs5_2);

		Hashtable clickArgs5_3 = new Hashtable();
		clickArgs5_3.Add("target", click5);
		clickArgs5_3.Add("obj", this);
		clickArgs5_3.Add("idList", new List<string>{"emptyBottle1"});
		clickArgs5_3.Add("useChat", chat4);
		action5_3 = new UseAction(clickArgs5_3);




		click1.SetKey(this, new IClickState[]{
			new NormalAction(clickArgs1),
		});
		click2.SetKey(this, new IClickState[]{
			new NormalAction(clickArgs2),
		});
		click3.SetKey(this, new IClickState[]{
			new NormalAction(clickArgs3),
		});
		click4.SetKey(this, new IClickState[]{
			new NormalAction(clickArgs4),
		});
		click5.SetKey(this, new IClickState[]{
			new NormalAction(clickArgs5_1),
			action5_2,
			action5_3,
		});


		// The MobFade mobs take 1f as a second SetKey argument. The other mobs take only the
		// owner.
		mizuMob.SetKey(this, 1f);
		mizuMob2.SetKey(this, 1f);
		mizuMob3.SetKey(this, 1f);
		mizuMob4.SetKey(this, 1f);
		waterParticle.SetKey(this);

		kakudaiMob.SetKey(this);
		kakudai2Mob.SetKey(this);
		kakudai3Mob.SetKey(this);
    }

     public override void InitOnlyOnce()
    {
    	base.InitOnlyOnce();
    }

    //--------------------------------------------------


	protected override void OnView()
	{
		Debug.Log("LocalMain::OnView()");

		base.OnView();



		PlaceManager.Instance.SetReturnArrow(Util.ChangeAreaType.local, null, null, "Main", 320f);
		PlaceManager.Instance.CheckArrowsVisible();
	}

	protected override void OnViewOnlyOnce()
	{
		base.OnViewOnlyOnce();
	}
}

}
