using Xunit;

/// <summary>Episode 2 (school), played through the player from Second_Novel to Third_Novel.</summary>
public class Episode2Tests
{
	/// <summary>The whole path, as a user types it from the start of Second_Game.</summary>
	public static readonly string[] Path =
	{
		"wait 1", "click ChatWindow", "click ChatWindow", "click ChatWindow", "click ChatWindow",
		// the clear sheet in the desk; the door's animation opens the way out
		"click click3", "click click1", "click ReturnArrow", "click click2", "click click1", "wait 1.5", "click area1", "wait 1",
		// the bulletin board opens the far hallway, whose locker holds the library key
		"flick PlaceView -400 0", "click RightArrow", "wait 1", "click ChatWindow", "click ChatWindow", "click ChatWindow",
		"click area1", "wait 1", "click clickArea1", "click click1", "click ReturnArrow", "flick PlaceView 400 0", "click LeftArrow", "wait 1",
		// the key on the keyhole unlocks the doors; the left one opens into the library
		"click libraryKey", "click click3", "click click1", "wait 1.5", "click area1", "wait 1",
		"click ChatWindow", "click ChatWindow", "click ChatWindow", "click ChatWindow", "look",
		// an empty statement only closes the panel; a typed one is answered from the back
		"longpress ChatWindow", "click HatugenButton", "longpress ChatWindow", "type InputField だれかいますか", "click HatugenButton",
		"click ChatWindow", "click ChatWindow", "click ChatWindow", "look",
		// the books, the cutter behind the boards, the librarian under the boxes, the second sheet
		"click click4", "click click5", "click click1", "click ReturnArrow", "flick PlaceView 700 0", "click LeftArrow", "wait 1",
		"click click1", "wait 1", "click ChatWindow", "click ChatWindow", "click ChatWindow", "click ChatWindow",
		"click click2", "click books", "click click1", "wait 1.5",
		// the sheets' close-ups, then the cutter and the sheets on the poster
		"longpress clearSheet_a", "click ClearSheet_a/click1", "look", "click KakudaiCloseButton",
		"longpress clearSheet_b", "click ClearSheet_b/click1", "click KakudaiCloseButton",
		"flick PlaceView -400 0", "click RightArrow", "wait 1", "flick PlaceView -700 0", "click RightArrow", "wait 1",
		"click cutter", "click click4", "click clearSheet_a", "click click4", "click clearSheet_b", "click click4",
		// the open left door shut (ro, lc, rc), then the order ro, rc, lo, ro, rc, ro, lc brings out the dog
		"click click2", "wait 1.2", "click click2", "wait 1.2", "click click1", "wait 1.2",
		"click click2", "wait 1.2", "click click1", "wait 1.2", "click click1", "wait 1.2", "click click2", "wait 1.2",
		"click click1", "wait 1.2", "click click2", "wait 1.2", "click click2", "wait 1.5",
		"click ChatWindow", "click ChatWindow", "click ChatWindow", "click ChatWindow", "click ChatWindow", "look",
		// the dog food and the mop girl; the fed dog drops the caramel, which buys the mop
		"flick PlaceView -400 0", "click RightArrow", "wait 1", "click area1", "wait 1", "flick PlaceView 400 0", "click LeftArrow", "wait 1",
		"click area1", "wait 1", "click click5", "click click4", "wait 1", "click ChatWindow", "click ChatWindow", "click ChatWindow",
		"click click2", "click area1", "wait 1", "flick PlaceView -400 0", "click RightArrow", "wait 1",
		"click dogfood", "click click2", "wait 1", "click ChatWindow", "click ChatWindow", "click ChatWindow", "click click3",
		"flick PlaceView 400 0", "click LeftArrow", "wait 1", "click area1", "wait 1",
		"click caramel", "click click4", "wait 1", "click ChatWindow", "click ChatWindow",
		// through the left door again: the mop frees the librarian
		"click click2", "click area1", "wait 1", "flick PlaceView -400 0", "click RightArrow", "wait 1", "click area1", "wait 1",
		"flick PlaceView 400 0", "click LeftArrow", "wait 1", "click click1", "wait 1.2", "click click1", "wait 1.2", "click area1", "wait 1",
		"flick PlaceView 700 0", "click LeftArrow", "wait 1", "click mop", "click click1", "wait 1.5",
		"click ChatWindow", "click ChatWindow", "click ChatWindow", "click ChatWindow",
		// the book from the bag, then the key book from the stacks, on the shelf
		"longpress kaban", "click Kaban/click1", "click KakudaiCloseButton", "flick PlaceView -400 0", "click RightArrow", "wait 1",
		"click book", "click click2", "wait 1", "click ChatWindow", "click ChatWindow", "click ChatWindow",
		"flick PlaceView 700 0", "click LeftArrow", "wait 1", "click click3", "click click1", "click ChatWindow", "click ChatWindow",
		"click ReturnArrow", "flick PlaceView -400 0", "click RightArrow", "wait 1",
		"click keyBook", "click click2", "wait 1", "click ChatWindow", "click ChatWindow", "click ChatWindow", "click ChatWindow", "wait 6",
	};

	[Fact]
	public void TheEpisodePlaysFromTheSecondNovelToTheThirdNovel()
	{
		var run = new PlayerRun();
		var commands = new System.Collections.Generic.List<string>(Output.SkipNovel);
		commands.AddRange(Path);
		var lines = run.Play("Second_Novel", commands.ToArray()).Lines();
		string chat = "UICanvas/ChatWindow/Viewport/Content/";
		Assert.DoesNotContain(lines, line => line.StartsWith("no "));
		Assert.Contains("sound lock1", lines);
		Assert.Contains("TutorialCanvas/HatugenTutorial/Text: チャット欄を長押しすると、発言できます。", lines);
		Assert.Contains(chat + "SayNode(Clone)/Speak: <ひとみ> だれかいますか", lines);
		Assert.Contains(chat + "ActionNode(Clone)/Message: 奥の声「……『だれかいますか』？　だれか来てくれたの？　こっちよ、助けて！」", lines);
		Assert.Contains("GameManagers/PlaceMessage: シートを広げると、矢印が描いてあった。「右をあける、右をしめる、左をあける、右をあける」", lines);
		Assert.Contains(chat + "ActionNode(Clone)/Message: 扉の奥から、犬が飛び出してきた！", lines);
		Assert.Contains("scene Third_Novel", lines);
		Assert.Equal("Third_Novel", SaveFile.Read(run.SavePath).unitySceneName);
	}
}
