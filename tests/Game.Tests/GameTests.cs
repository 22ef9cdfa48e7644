/*
 * Drives episode 1's exploration rooms through PlayerRun. Each test either starts First_Game fresh
 * or builds a save with Saved and plays it with --load, then checks the printed lines, the looks
 * split at Output.Mark, or the save file. PlayTests uses Saved too, so its defaults are shared by
 * both classes: three hint eyes, hitomi_school in MemberSlot1, and First_Game's Landavan.
 */
using System.Collections;
using Xunit;

/// <summary>The exploration jobs of a game scene, in episode 1's rooms, driven through the player.</summary>
public class GameTests
{
	/// <summary>A save of a game in First_Game's Landavan, in that scene and local, with those items.</summary>
	public static PlayerRun Saved(string scene, string local, float x, string[] items, params string[] flags)
	{
		// Defaults to three hint eyes, so a test that does not use the eye still loads a save with
		// a count left.
		return Saved(scene, local, x, 3, items, flags);
	}

	/// <summary>The same, with that many hint eyes left; a flag that starts with '!' is a big flag.</summary>
	public static PlayerRun Saved(string scene, string local, float x, int eyes, string[] items, params string[] flags)
	{
		// Every save built here is in First_Game's Landavan; only the scene, local, position,
		// items, eyes and flags vary.
		var data = SaveFile.At("First_Game", "Landavan", scene, local, items);
		data.posX = x;
		data.cheatEyeCounter = eyes;
		data.slot["MemberSlot1"] = "hitomi_school";
		foreach (var flag in flags)
		{
			// The leading '!' only picks the table and is cut off. "!TUTORIAL_CHAT_FIRST" sets
			// bigKeys["TUTORIAL_CHAT_FIRST"], and "CROW_AWAY" sets smallKeys["CROW_AWAY"]. Every
			// flag is stored as true.
			if (flag.StartsWith("!")) data.bigKeys[flag.Substring(1)] = true;
			else data.smallKeys[flag] = true;
		}
		return PlayerRun.From(data);
	}

	/// <summary>
	/// Three items leave room in the bag: with these, a pick-up lands in ItemSlot4.
	/// </summary>
	static readonly string[] some = { "kaban", "candy", "bin_a" };

	[Fact]
	public void EnteringShowsTheFirstRoomItsNameTheStartingPartyAndItsOpeningChat()
	{
		var lines = new PlayerRun().Play("First_Game", "wait 1", "look").Lines();
		Assert.Contains("scene UICanvas", lines);
		Assert.Contains("UICanvas/PlaceNameText: ランバヴァン", lines);
		Assert.Contains("UICanvas/MemberPanel/hitomi_school/Icon: ●", lines);
		Assert.Contains("UICanvas/ItemPanel/kaban/Icon: ●", lines);
		Assert.Contains("UICanvas/ChatWindow/Viewport/Content/SayNode(Clone)/Speak: <ひとみ> ランバヴァンの広場に着いた。", lines);
	}

	[Fact]
	public void ArrowsAndAreaPointsMoveTheSideArrowsShowAtTheEndsAndAChatLocksTheArea()
	{
		// One second into a fresh start the opening chat is still running, so the area point is
		// not taken.
		string locked = new PlayerRun().Play("First_Game", "wait 1", "click clickArea1");
		Assert.Contains("no clickArea1", locked.Lines());

		// At x = -260 no left arrow shows. Flicking 600 reaches the end where it appears, and the
		// arrow leads to a local with the return arrow. Back in Main, click1 prints its caption.
		string output = Saved("Scene2", "Main", -260f, some).Play("First_Game --load", "wait 1", Output.Mark, "look",
			"flick PlaceView 600 0", Output.Mark, "look", "click LeftArrow", Output.Mark, "look", "click ReturnArrow", "click click1", Output.Mark, "look");
		string[] looks = output.Looks();
		Assert.DoesNotContain("LeftArrow", looks[1]);
		Assert.Contains("UICanvas/LeftButton/LeftArrow/Text: ◀", looks[2].Lines());
		Assert.Contains("UICanvas/ReturnButton/ReturnArrow/Text: ▼", looks[3].Lines());
		Assert.Contains("GameManagers/PlaceMessage: 緑の草がゆれた。", looks[4].Lines());
	}

	[Fact]
	public void APointShowsItsCaptionEveryTimeAndItsChatOnlyTheFirstTime()
	{
		// The first click starts the point's chat (sound chaton). After two taps end it, a second
		// click repeats only the caption.
		string output = Saved("Scene1", "Local2", 0f, some).Play("First_Game --load", "wait 1", "click click1", Output.Mark, "look",
			"click ChatWindow", "click ChatWindow", "click click1", Output.Mark, "look");
		string[] looks = output.Looks();
		Assert.Contains("sound chaton", looks[0].Lines());
		Assert.Contains("GameManagers/PlaceMessage: ピザの屋台が道をふさいでいる。", looks[1].Lines());
		Assert.Contains("GameManagers/PlaceMessage: ピザの屋台が道をふさいでいる。", looks[2].Lines());
		Assert.DoesNotContain("sound chaton", looks[1]);
		Assert.DoesNotContain("UICanvas/UI/ChatOnMark", looks[2]);
	}

	[Fact]
	public void APointGivesItsItemOnceAndAFullBagRefusesIt()
	{
		// The second click3 finds the point gone, so its item is given once.
		var run = Saved("Scene2", "Main", -260f, some);
		string output = run.Play("First_Game --load", "wait 1", "click click3", Output.Mark, "look", "click click3");
		Assert.Contains("sound getitem", output.Looks()[0].Lines());
		Assert.Contains("UICanvas/ItemPanel/omori_a/Icon: ●", output.Looks()[1].Lines());
		Assert.Contains("UICanvas/ChatWindow/Viewport/Content/ActionNode(Clone)/Message: 流れ星が落ちたあたりで、おもりを拾った。", output.Lines());
		Assert.Contains("no click3", output.Lines());
		Assert.Equal("omori_a", SaveFile.Read(run.SavePath).slot["ItemSlot4"]);

		// Five items fill the bag: the point refuses its item and stays, so the second click3 is
		// still taken.
		string full = Saved("Scene2", "Main", -260f, new[] { "kaban", "candy", "bin_a", "bin_b", "omori_a" })
			.Play("First_Game --load", "wait 1", "click click3", "click click3", Output.Mark, "look");
		Assert.Contains("UICanvas/ChatWindow/Viewport/Content/ActionNode(Clone)/Message: これ以上は持てない。", full.Lines());
		Assert.DoesNotContain("no click3", full);
	}

	[Fact]
	public void ASelectedItemIsUsedUpOnTheRightPointAndAWrongOneGetsTheJokeOrTheRefusal()
	{
		// With the stand's chat1 flag already set, that chat does not lock the area while the
		// items are tried.
		var run = Saved("Scene1", "Local2", 0f, some, "FirstGame_Landavan_Scene1.Local2_chat1");
		// kaban is clicked once to select it and once to deselect it. It then gets the joke on
		// click1 and bin_a gets the refusal. Each is clicked again before the next item is picked,
		// and the candy is used up.
		string output = run.Play("First_Game --load", "wait 1",
			"click kaban", Output.Mark, "look", "click kaban", Output.Mark, "look",
			"click kaban", "click click1", Output.Mark, "look", "click kaban",
			"click bin_a", "click click1", Output.Mark, "look", "click bin_a",
			"click candy", "click click1", "wait 1", Output.Mark, "look");
		string[] looks = output.Looks();
		Assert.Contains("GameManagers/PlaceMessage: 学校のかばん。", looks[1].Lines());
		Assert.Contains("UICanvas/ItemPanel/ItemSlot1/Waku: （選択中）", looks[1].Lines());
		Assert.DoesNotContain("Waku", looks[2]);
		Assert.Contains("GameManagers/PlaceMessage: かばんではどいてくれない。", looks[3].Lines());
		Assert.Contains("GameManagers/PlaceMessage: ここで空きびんは使えない。", looks[4].Lines());
		Assert.Contains("GameManagers/PlaceMessage: あめを屋台のおじさんに渡した。", looks[5].Lines());
		Assert.DoesNotContain("ItemPanel/candy", looks[5]);
		// kaban, candy and bin_a start in slots 1 to 3. Using the candy from slot 2 moves bin_a up
		// into ItemSlot2 and leaves ItemSlot3 empty.
		Hashtable slot = SaveFile.Read(run.SavePath).slot;
		Assert.Equal("bin_a", slot["ItemSlot2"]);
		Assert.Null(slot["ItemSlot3"]);
	}

	[Fact]
	public void ASelectedMemberIsUsedOnThePointThatTakesItAndAWrongOneGetsTheJoke()
	{
		var data = SaveFile.At("Fifth_Game", "Coast", "Scene2", "Local2");
		data.slot["MemberSlot1"] = "hitomi_private";
		data.slot["MemberSlot2"] = "konauka";
		string output = PlayerRun.From(data).Play("Fifth_Game --load", "wait 1", "click hitomi_private", Output.Mark, "look", "click click1", Output.Mark, "look",
			"click hitomi_private", "click konauka", "click click1", Output.Mark, "look");
		string[] looks = output.Looks();
		Assert.Contains("UICanvas/MemberPanel/MemberSlot1/Waku: （選択中）", looks[1].Lines());
		Assert.Contains("GameManagers/PlaceMessage: ひとみの力では開かない。", looks[2].Lines());
		Assert.Contains("GameManagers/PlaceMessage: こなうかに頼んだ。", looks[3].Lines());
		Assert.Contains("sound hammer", looks[2].Lines());
		Assert.Contains("MemberPanel/konauka", looks[3]);
	}

	[Fact]
	public void OnlyTheRightOrderOfTheGrassSolvesThePuzzle()
	{
		// The right order is click1, click1, click2, click1, click2, the same as the grass steps
		// in PlayTests. The first five taps miss it. Their last tap plus the next four make it, so
		// the shine shows only in the second look.
		var run = Saved("Scene1", "Local1", 0f, new[] { "kaban" });
		string output = run.Play("First_Game --load", "wait 1",
			"click click1", "click click2", "click click1", "click click2", "click click1", Output.Mark, "look",
			"click click1", "click click2", "click click1", "click click2", Output.Mark, "look");
		string[] looks = output.Looks();
		Assert.DoesNotContain("草むらの奥", looks[1]);
		Assert.Contains("UICanvas/ChatWindow/Viewport/Content/ActionNode(Clone)/Message: 草むらの奥で何かが光った。", looks[2].Lines());
	}

	[Fact]
	public void ADialogLocksTheAreaNoClosesItAndYesGoesOn()
	{
		// With CROW_AWAY set, click1 opens the fence dialog and click2 is not taken while it is
		// open.
		string output = Saved("Scene2", "Main", -260f, some, "CROW_AWAY").Play("First_Game --load", "wait 1",
			"click click1", Output.Mark, "look", "click click2", "click noText", Output.Mark, "look",
			"click click1", "click yesText", Output.Mark, "look");
		string[] looks = output.Looks();
		Assert.Contains("PlaceView/PlaceContent/Main/dialog/titleText: 塀のすき間をのぞく？", looks[1].Lines());
		Assert.Contains("no click2", looks[1].Lines());
		Assert.DoesNotContain("dialog", looks[2]);
		Assert.Contains("UICanvas/ChatWindow/Viewport/Content/SayNode(Clone)/Speak: <ひとみ> 塀のすき間から、そっとのぞいてみよう。", looks[3].Lines());
	}

	[Fact]
	public void TheToggleButtonSwitchesTheItemAndMemberPanels()
	{
		// Both runs share one save path. The first saves the item panel, and the second loads it
		// and toggles back to the member panel.
		var run = Saved("Scene1", "Main", 0f, some);
		string output = run.Play("First_Game --load", "wait 1", "click ToggleButton");
		Assert.Contains("sound button1", output.Lines());
		Assert.Equal("itempanel", SaveFile.Read(run.SavePath).togglePanelName);
		run.Play("First_Game --load", "wait 1", "click ToggleButton");
		Assert.Equal("memberpanel", SaveFile.Read(run.SavePath).togglePanelName);
	}
}
