/*
 * Covers the zoom view, chat, hint eye, menu, continuing and tutorials of episode 1, mostly from
 * saves built by GameTests.Saved. Several tests play twice on one save path, so the second run's
 * --load sees what the first run left, which is how continuing is checked.
 */
using Xunit;

/// <summary>The zoom view, the chat, the hint eye, the menu, continuing and the tutorials, in episode 1's rooms.</summary>
public class PlayTests
{
	const string Chat = "UICanvas/ChatWindow/Viewport/Content/";
	/// <summary>
	/// bin_a can take omori_a and become bin_b, and kaban gives a plain item to zoom.
	/// </summary>
	static readonly string[] bag = { "kaban", "bin_a", "omori_a" };

	[Fact]
	public void AZoomViewOpensOnALongPressTakesAUseClosesAndIsRefusedWhileTheAreaIsLocked()
	{
		// omori_a used on click1 inside bin_a's zoom turns the bin into bin_b. After the zoom
		// closes, click1 in Main opens the fence dialog.
		string output = GameTests.Saved("Scene2", "Main", -260f, bag, "OMORI_CHAT").Play("First_Game --load", "wait 1",
			"longpress bin_a", Output.Mark, "look", "click omori_a", "click click1", "click KakudaiCloseButton", "wait 1", "click click1", Output.Mark, "look",
			"click noText", "longpress bin_b", Output.Mark, "look", "longpress bin_b", Output.Mark, "look", "longpress kaban", Output.Mark, "look");
		string[] looks = output.Looks();
		Assert.Contains("UICanvas/KakudaiCanvas/Panel/KakudaiView/NameText: 空きびん", looks[1].Lines());
		Assert.Contains("sound crow1", looks[1].Lines());
		Assert.Contains("UICanvas/ItemPanel/bin_b/Icon: ●", looks[2].Lines());
		Assert.Contains("PlaceView/PlaceContent/Main/dialog/titleText: 塀のすき間をのぞく？", looks[2].Lines());
		Assert.Contains("UICanvas/KakudaiCanvas/Panel/KakudaiView/NameText: おもり入りのびん", looks[3].Lines());
		// The second long press on bin_b leaves no zoom view, and the long press on kaban opens
		// one again.
		Assert.DoesNotContain("KakudaiView", looks[4]);
		Assert.Contains("UICanvas/KakudaiCanvas/Panel/KakudaiView/NameText: かばん", looks[5].Lines());

		// click1 starts the stand's chat, which locks the area, so the zoom is refused with a
		// message.
		string locked = GameTests.Saved("Scene1", "Local2", 0f, bag).Play("First_Game --load", "wait 1", "click click1", "longpress bin_a", Output.Mark, "look");
		Assert.Contains(Chat + "ActionNode(Clone)/Message: 今はそれはできない。", locked.Lines());
		Assert.DoesNotContain("KakudaiView", locked.Looks()[1]);
	}

	[Fact]
	public void AChatRunsLineByLineOrAllAtOnceAndItsEndSetsItsFlagUnlocksTheAreaAndRunsItsFunction()
	{
		// The order that solves Local1's grass puzzle, after a one-second wait.
		string[] grass = { "wait 1", "click click1", "click click1", "click click2", "click click1", "click click2" };
		// click3 is not taken while the chat runs. The tap shows the bin line and the bin, and
		// after the chat click3 leads to a local with the return arrow.
		string tapped = GameTests.Saved("Scene1", "Local1", 0f, new[] { "kaban" }).Play("First_Game --load", grass[0], grass[1], grass[2], grass[3], grass[4], grass[5],
			Output.Mark, "look", "click click3", "click ChatWindow", Output.Mark, "look", "click click3", Output.Mark, "look");
		string[] looks = tapped.Looks();
		Assert.Contains("no click3", looks[1].Lines());
		Assert.DoesNotContain(Chat + "SayNode(Clone)/Speak: <ひとみ> 空きびんが落ちてる！", looks[1].Lines());
		Assert.Contains(Chat + "SayNode(Clone)/Speak: <ひとみ> 空きびんが落ちてる！", looks[2].Lines());
		Assert.Contains("UICanvas/ItemPanel/bin_a/Icon: ●", looks[2].Lines());
		Assert.Contains("UICanvas/ReturnButton/ReturnArrow/Text: ▼", looks[3].Lines());

		// Skipping with the dialog still finishes the chat: its line prints, the bin is given and
		// the chat's small flag is saved as true.
		var run = GameTests.Saved("Scene1", "Local1", 0f, new[] { "kaban" }, "!TUTORIAL_CHAT_FIRST");
		string skipped = run.Play("First_Game --load", grass[0], grass[1], grass[2], grass[3], grass[4], grass[5],
			"longpress ChatWindow", Output.Mark, "look", "click ChatSkipDialogYes", Output.Mark, "look");
		looks = skipped.Looks();
		Assert.Contains("UICanvas/ChatSkipDialog/Title: 会話をスキップしますか？", looks[1].Lines());
		Assert.Contains(Chat + "SayNode(Clone)/Speak: <ひとみ> 空きびんが落ちてる！", looks[2].Lines());
		Assert.Contains("UICanvas/ItemPanel/bin_a/Icon: ●", looks[2].Lines());
		Assert.True(SaveFile.Read(run.SavePath).smallKeys["FirstGame_Landavan_Scene1.Local1_chat1"] is true);

		// The typed words are said with HatugenButton, and the skipped reply quotes them back in
		// its message.
		string called = PlayerRun.From(SaveFile.At("Second_Game", "Library", "Scene1", "Main")).Play("Second_Game --load", "wait 1",
			"longpress ChatWindow", "click ChatSkipDialogYes", "longpress ChatWindow", "type InputField だれかいますか", "click HatugenButton",
			"longpress ChatWindow", "click ChatSkipDialogYes", "look");
		Assert.Contains(Chat + "ActionNode(Clone)/Message: 奥の声「……『だれかいますか』？　だれか来てくれたの？　こっちよ、助けて！」", called.Lines());

		// With HITOMI_NOZOITA set, four taps end the chat. click2 is then refused, and
		// Second_Novel loads within five seconds.
		string last = GameTests.Saved("Scene2", "Main", -260f, bag, "HITOMI_NOZOITA").Play("First_Game --load", "wait 1",
			"click ChatWindow", "click ChatWindow", "click ChatWindow", "click ChatWindow", "click click2", "wait 5");
		Assert.Contains("no click2", last.Lines());
		Assert.Contains("scene Second_Novel", last.Lines());
	}

	[Fact]
	public void TheHintEyeShowsThePointsOnceCountsDownAndTheNextRoomTurnsItOff()
	{
		// With one eye left, the press marks the points and brings the count to 0. The second
		// press plays no act1, and moving to another area clears the marks.
		var run = GameTests.Saved("Scene1", "Main", 0f, 1, bag, "!TUTORIAL_CHAT_FIRST", "FirstGame_Landavan_Scene1.LocalMain_INIT", "FirstGame_Landavan_Scene1.LocalMain_ONVIEW");
		string output = run.Play("First_Game --load", "wait 1", "click CheatEyeButton", Output.Mark, "look", "click CheatEyeButton", "click clickArea1", Output.Mark, "look");
		string[] looks = output.Looks();
		Assert.Contains("sound act1", looks[0].Lines());
		Assert.Contains("PlaceView/PlaceContent/Main/click1: *", looks[1].Lines());
		Assert.Contains("UICanvas/CheatEyeCounterText: 0", looks[1].Lines());
		Assert.DoesNotContain("sound act1", looks[1]);
		Assert.DoesNotContain(": *", looks[2]);
		Assert.Equal(0, SaveFile.Read(run.SavePath).cheatEyeCounter);
	}

	[Fact]
	public void TheMenuDialogClosesOrFadesBackToTheTitle()
	{
		// The close button leaves the game on screen. The title button starts a fade, and Title
		// appears only in the final wait.
		string output = GameTests.Saved("Scene1", "Local2", 0f, bag).Play("First_Game --load", "wait 1", "click MenuButton", Output.Mark, "look",
			"click ReturnTitleCloseButton", Output.Mark, "look", "click MenuButton", "click ReturnTitleButton", Output.Mark, "look", "wait 2.5");
		string[] looks = output.Looks();
		Assert.Contains("UICanvas/ReturnTitleDialog/Text: タイトルにもどりますか？", looks[1].Lines());
		Assert.DoesNotContain("ReturnTitleDialog", looks[2]);
		Assert.DoesNotContain("scene Title", looks[2]);
		Assert.Contains("scene Title", looks[3].Lines());
	}

	[Fact]
	public void ContinuingRestoresTheRoomTheBagTheChatAndAnOpenZoomView()
	{
		var run = new PlayerRun();
		// The first run stops inside the stand's chat. Loading restores the earlier lines and the
		// chat mark, and one tap carries the chat on.
		run.Play("First_Game", "wait 1", "click ChatWindow", "click ChatWindow", "click clickArea1", "click click3", "click click1");
		string chat = run.Play("First_Game --load", "wait 1", Output.Mark, "look", "click ChatWindow", Output.Mark, "look");
		string[] looks = chat.Looks();
		Assert.Contains(Chat + "SayNode(Clone)/Speak: <ひとみ> ランバヴァンの広場に着いた。", looks[1].Lines());
		Assert.Contains("UICanvas/UI/ChatOnMark: （会話中）", looks[1].Lines());
		Assert.Contains("UICanvas/ItemPanel/kaban/Icon: ●", looks[1].Lines());
		Assert.Contains("甘いものでもあれば、どいてくれるかな。", looks[2]);
		Assert.Contains("UICanvas/ReturnButton/ReturnArrow/Text: ▼", looks[2].Lines());

		var zoom = GameTests.Saved("Scene2", "Main", -260f, bag);
		// The saved flick position, item panel and open zoom all come back on load: closing the
		// zoom shows the left arrow.
		zoom.Play("First_Game --load", "wait 1", "flick PlaceView 600 0", "click ToggleButton", "longpress bin_a");
		looks = zoom.Play("First_Game --load", "wait 1", Output.Mark, "look", "click KakudaiCloseButton", Output.Mark, "look").Looks();
		Assert.Contains("UICanvas/KakudaiCanvas/Panel/KakudaiView/NameText: 空きびん", looks[1].Lines());
		Assert.Contains("UICanvas/LeftButton/LeftArrow/Text: ◀", looks[2].Lines());
		Assert.Equal("itempanel", SaveFile.Read(zoom.SavePath).togglePanelName);

		var zoomChat = GameTests.Saved("Scene2", "Main", -260f, bag);
		// The chat started inside omori_a's zoom comes back with the zoom, and its flag is saved
		// as true.
		zoomChat.Play("First_Game --load", "wait 1", "longpress omori_a", "click click1");
		looks = zoomChat.Play("First_Game --load", "wait 1", Output.Mark, "look", "click ChatWindow", Output.Mark, "look").Looks();
		Assert.Contains("UICanvas/KakudaiCanvas/Panel/KakudaiView/NameText: おもり", looks[1].Lines());
		Assert.Contains("UICanvas/UI/ChatOnMark: （会話中）", looks[1].Lines());
		Assert.Contains("UICanvas/KakudaiCanvas/Panel/KakudaiView/KakudaiCloseButton/Text: 閉じる", looks[2].Lines());
		Assert.True(SaveFile.Read(zoomChat.SavePath).smallKeys["FirstGame.Omori_a_chat1"] is true);
	}

	[Fact]
	public void EachTutorialStepShowsOnceAndTheActionItTeachesHidesIt()
	{
		// Each tutorial appears at its moment and is gone in the look after the action it teaches:
		// the chat tap, the long press, then the toggle.
		string output = new PlayerRun().Play("First_Game", "wait 1", Output.Mark, "look", "click ChatWindow", "click ChatWindow", Output.Mark, "look",
			"click clickArea1", "click click1", "click click1", "click click2", "click click1", "click click2", "click ChatWindow", Output.Mark, "look",
			"longpress bin_a", Output.Mark, "look", "click KakudaiCloseButton", Output.Mark, "look", "click ToggleButton", Output.Mark, "look");
		string[] looks = output.Looks();
		Assert.Contains("TutorialCanvas/ChatTutorial/Text: チャット欄をタップすると会話が進みます。", looks[1].Lines());
		Assert.DoesNotContain("ChatTutorial", looks[2]);
		Assert.Contains("TutorialCanvas/ItemIconLongPressTutorial/Text: アイテムを長押しすると、よく見ることができます。", looks[3].Lines());
		Assert.DoesNotContain("ItemIconLongPressTutorial", looks[4]);
		Assert.Contains("TutorialCanvas/KirikaeTutorial/Text: ここでアイテムと仲間を切りかえます。", looks[5].Lines());
		Assert.DoesNotContain("KirikaeTutorial", looks[6]);
	}
}
