/*
 * Each test starts First_Game with Engine.Out captured, feeds command lines to
 * ChatManager.ExecuteChatString, then checks the newest chat node, objects found by path, and flag
 * and save state. The managers are singletons shared within the "world" collection, which xUnit
 * runs one test at a time, and every test calls Start before touching them.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The chat line commands and the rules the chat, the hint eye and the zoom view rest on, run in
/// this process in First_Game as the player builds it.
/// </summary>
[Collection("world")]
public class ChatRulesTests
{
	static StringWriter Start()
	{
		// Output is redirected before the scene loads, so lines printed during startup are caught
		// too; tests look in it for lines such as "sound act1".
		var output = new StringWriter();
		Engine.Out = output;
		World.Play("First_Game");
		World.Wait(1.5f);
		return output;
	}

	static void Run(string line) { ChatManager.Instance.ExecuteChatString(line); }

	static Text Last()
	{
		var content = GameObject.Find("ChatWindow/Viewport/Content").transform;
		// The newest node is the last child of the content; with an empty log the index is -1 and
		// the lookup fails.
		return content.children[content.children.Count - 1].GetComponentInChildren<Text>();
	}

	static bool Shown(string name) { return GameObject.Find(name) != null; }

	[Fact]
	public void EachLineKindWritesTheLogInItsOwnWay()
	{
		Start();
		Run("sys:しらせ");
		Assert.Equal(("しらせ", Color.yellow.b), (Last().text, Last().color.b));
		Run("key:かぎ");
		Assert.Equal(("かぎ", Color.green.r), (Last().text, Last().color.r));
		Run("normal:ふつう");
		Assert.Equal("ふつう", Last().text);
		// A first field that is not a line kind is expected to show up itself as the text, and the
		// rest of the line is not shown.
		Run("hello:world");
		Assert.Equal("hello", Last().text);
		Run("withMes:おしらせ");
		Assert.Equal("おしらせ", Last().text);
		Assert.Equal("おしらせ", GameObject.Find("PlaceMessage").GetComponent<Text>().text);
		FlagManager.Instance.SetKeyWord("LIBRARY_CALL", "ひらけ");
		// The counter is moved well past any earlier say so the speaker's name is expected;
		// $LIBRARY_CALL$ becomes the keyword set above, and the trailing shake field leaves the
		// text as it is.
		ChatManager.Instance.chatState.counter = 20;
		Run("say:hitomi_school:$LIBRARY_CALL$と言った:shake");
		Assert.Equal("<ひとみ> ひらけと言った", Last().text);
		FlagManager.Instance.SetKeyWord("KONAUKA_CALL_WORD", "おいで");
		Run("normal:$LIBRARY_CALL$と$KONAUKA_CALL_WORD$");
		Assert.Equal("ひらけとおいで", Last().text);
	}

	[Fact]
	public void ASpeakerIsNamedUnlessTheSameOneSpokeWithinTwoLines()
	{
		Start();
		var state = ChatManager.Instance.chatState;
		// Traced: at 12 the same speaker spoke two lines earlier, so no name; at 15 it is three
		// lines, so the name returns; a different speaker is named even at the same counter.
		state.counter = 10;
		Run("say:hitomi_school:ひとつ");
		state.counter = 12;
		Run("say:hitomi_school:ふたつ");
		Assert.Equal("ふたつ", Last().text);
		state.counter = 15;
		Run("say:hitomi_school:みっつ");
		Assert.Equal("<ひとみ> みっつ", Last().text);
		Run("say:rumi:よっつ");
		Assert.Equal("<るみ> よっつ", Last().text);
	}

	[Fact]
	public void LineKindsChangeTheBagThePartyTheRoomAndTheHintEye()
	{
		var output = Start();
		Run("setItem:candy:もらった");
		World.Wait(0.1f);
		Assert.True(Shown("ItemPanel/candy"));
		Assert.Equal("もらった", Last().text);
		Run("removeItem:candy:なくした");
		BottomPanelManager.Instance.ToggleItemPanelAndMemberPanel();
		// Member slot 1 is filled with hitomi_school first, so removing her must also clear that
		// slot's Waku frame.
		MemberManager.Instance.OnClickIcon(MemberManager.Instance.GetIconById("hitomi_school").info, 1);
		Run("removeMember:hitomi_school:わかれた");
		World.Wait(0.1f);
		Assert.False(Shown("ItemPanel/candy"));
		Assert.False(Shown("MemberPanel/hitomi_school"));
		Assert.False(Shown("MemberPanel/MemberSlot1/Waku"));
		Run("removeMember:hitomi_school:もういない");
		Assert.Equal("もういない", Last().text);
		// One line chains commands: sound takes its name and one more field, then a say command
		// follows.
		Run("sound:act1:1:say:rumi:ねえ");
		Assert.Contains("sound act1", output.ToString().Lines());
		Assert.Equal("<るみ> ねえ", Last().text);
		Run("mob:bbaMob:on:copMob:off:normal:おばあさんが来た:");
		Assert.True(Shown("PlaceContent/Main/bbaMob"));
		Assert.False(Shown("PlaceContent/Main/copMob"));
		Run("cheatEye:rumi:見えた");
		Assert.True(CheatEyeManager.Instance.CHEAT_EYE);
		Assert.Equal(2, SaveLoadManager.Instance.data.cheatEyeCounter);
		var image = PlaceManager.Instance.Local.transform.Find("click1").GetComponent<Image>();
		Assert.Equal((1f, 0.5f), (image.color.r, image.color.a));

		// kusaMob1 and kusaMob2 are found under Local1, and the flag key below is built from the
		// current local, so the switch must come first.
		PlaceManager.Instance.ChangeLocal("Local1");
		Run("mobAnimeVisible:kusaMob1:off:normal:消えた:click:false");
		Assert.False(Shown("PlaceContent/Local1/kusaMob1"));
		Run("mobAnimeState:kusaMob2:click:true:normal:ゆれた:");
		string names = FlagManager.Instance.GetStateValue(Utils.CreateFlagKey(PlaceManager.Instance.Local, "kusaMob2_AnimeNames"));
		Assert.Equal("click", names);
		Assert.Equal("ゆれた", Last().text);
	}

	[Fact]
	public void AOneShotAnimationHoldsOffTheNextOneUntilItEndsWhileALoopGoesOn()
	{
		Start();
		ChatManager.Instance.SkipKaiwa();
		PlaceManager.Instance.ChangeLocal("Local1");
		var local = PlaceManager.Instance.Local;
		var mob = local.transform.Find("kusaMob2").GetComponent<MobAnimeUI>();
		// A looping sway on layer 1 keeps running while first plays on layer 0; second is asked
		// for 0.7 s in, and by the end first must have set its Played flag.
		mob.SetState(1, "sway", true);
		World.Wait(0.5f);
		mob.SetState(0, "first");
		World.Wait(0.7f);
		mob.SetState(0, "second");
		World.Wait(1f);
		Assert.True(FlagManager.Instance.GetSmallFlag(Utils.CreateFlagKey(local, "kusaMob2_Played_first")));
	}

	[Fact]
	public void AFlickOnTheZoomViewTurnsItsPage()
	{
		Start();
		ChatManager.Instance.SkipKaiwa();
		Run("setItem:bin_a:");
		World.Wait(0.1f);
		KakudaiManager.Instance.ShowKakudaiView(ItemManager.Instance.GetIconById("bin_a").info);
		var view = GameObject.Find("KakudaiView");
		view.GetComponent<TouchScript.Gestures.FlickGesture>().Recognize(new Vector2(-100f, 0f));
		Assert.True(view.transform.Find("Page2").GetComponent<Toggle>().isOn);
	}
}
