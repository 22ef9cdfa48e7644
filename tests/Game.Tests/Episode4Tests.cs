using Xunit;

/// <summary>Episode 4 (home), played through the player from Fourth_Novel to Fifth_Novel.</summary>
public class Episode4Tests
{
	/// <summary>The whole path, as a user types it from the start of Fourth_Game.</summary>
	public static readonly string[] Path =
	{
		"wait 1", "click ChatWindow", "click ChatWindow",
		// the desk: the key book's chat gives keyBook and starts the search; its zoom view
		"flick PlaceView 640 0", "click LeftArrow", "click click1", "click click1",
		"click ChatWindow", "click ChatWindow", "click ChatWindow", "wait 1",
		"longpress keyBook", "click click1", Output.Mark, "look", "click KakudaiCloseButton",
		// origami_a under the bed, then the ruler
		"click ReturnArrow", "flick PlaceView -640 0", "click RightArrow", "click click1", "click click1",
		"click ReturnArrow", "click click2",
		// the ruler on the star gives the small key; the key opens the drawer with origami_b
		"flick PlaceView 640 0", "click LeftArrow", "click click3", "click jougi", "click click1", "wait 1",
		"click ReturnArrow", "click click1", "click smallKey", "click click3", "click click4", "click click5",
		"click ChatWindow", "click ChatWindow",
		// both origami open the hallway; back at the desk, the window's chat leads to the garden
		"click ReturnArrow", "flick PlaceView -640 0", "click RightArrow", "click area1", "wait 1",
		"flick PlaceView 640 0", "click LeftArrow", "flick PlaceView 640 0", "click LeftArrow",
		"click click1", "click click2", "click ChatWindow", "click ChatWindow", "wait 1", "click ChatWindow", "click ChatWindow",
		// origami on the creature; a statement that is not its name does nothing, "konauka" does
		"click origami_a", "click click1", "click ChatWindow", "click ChatWindow", "click ChatWindow",
		"longpress ChatWindow", "type InputField こんにちは", "click HatugenButton", Output.Mark, "look",
		"longpress ChatWindow", "type InputField konauka", "click HatugenButton",
		"click ChatWindow", "click ChatWindow", "click ChatWindow", "click ChatWindow", Output.Mark, "look",
		"click select1", "click ChatWindow", "wait 7",
		// MyRoom2: the three choices come back until all are heard, then the last chat fades out
		"click ChatWindow", "click ChatWindow", Output.Mark, "look", "click select1", "click ChatWindow",
		"click select2", "click ChatWindow", Output.Mark, "look", "click select3", "click ChatWindow",
		"click ChatWindow", "click ChatWindow", "wait 8",
	};

	[Fact]
	public void TheEpisodePlaysFromTheFourthNovelToTheFifthNovel()
	{
		var run = new PlayerRun();
		var commands = new System.Collections.Generic.List<string>(Output.SkipNovel);
		commands.AddRange(Path);
		string output = run.Play("Fourth_Novel", commands.ToArray());
		var lines = output.Lines();
		string[] looks = output.Looks();
		Assert.Contains("scene Fourth_Game", lines);
		Assert.Contains("UICanvas/KakudaiCanvas/Panel/KakudaiView/NameText: 鍵の本", looks[1].Lines());
		Assert.Contains("GameManagers/PlaceMessage: 最後のページに「こなうか」と書いてある。", looks[1].Lines());
		Assert.Contains("sound lock1", lines);
		Assert.Contains("sound bubble1", lines);
		Assert.Contains("sound konauka", lines);
		Assert.Contains("UICanvas/ItemPanel/origami_b/Icon: ●", looks[2].Lines());
		Assert.DoesNotContain("select2taku", looks[2]);
		Assert.Contains("PlaceView/PlaceContent/Main/select2taku/select1/titleText: ケイを追いかける", looks[3].Lines());
		Assert.Contains("PlaceView/PlaceContent/Main/selectPanel/select1/titleText: こなうかのこと", looks[4].Lines());
		Assert.DoesNotContain("selectPanel/select2", looks[5]);
		Assert.Contains("PlaceView/PlaceContent/Main/selectPanel/select3/titleText: 鍵の本のこと", looks[5].Lines());
		Assert.Contains("scene Fifth_Novel", lines);
		Assert.Equal("Fifth_Novel", SaveFile.Read(run.SavePath).unitySceneName);
	}

	/// <summary>
	/// Rouka Scene2 to Scene4 have no way in from the code: from a save in Scene2, blue is picked
	/// up in Scene3, a wrong order gives the four back, the right one gives origamis.
	/// </summary>
	[Fact]
	public void TheOrigamiOrderPuzzlePlaysFromASave()
	{
		var run = PlayerRun.From(SaveFile.At("Fourth_Game", "Rouka", "Scene2", "Main", "redOrigami", "whiteOrigami", "greenOrigami"));
		var commands = new System.Collections.Generic.List<string> { "wait 1", "flick PlaceView -640 0", "click RightArrow", "click click2", "flick PlaceView 640 0", "click LeftArrow" };
		foreach (var order in new[] { new[] { "white", "red", "blue", "green" }, new[] { "red", "white", "blue", "green" } })
		{
			foreach (var color in order) commands.AddRange(new[] { "click " + color + "Origami", "click click1" });
			commands.AddRange(new[] { "wait 1", Output.Mark, "look" });
		}
		commands.AddRange(new[] { "click ChatWindow", "click clickArea1", "click click2", Output.Mark, "look" });
		string[] looks = run.Play("Fourth_Game --load", commands.ToArray()).Looks();
		Assert.Contains("ItemPanel/blueOrigami", looks[1]);
		Assert.Contains("（あ、この順番じゃないみたい）", looks[1]);
		Assert.DoesNotContain("ItemPanel/blueOrigami", looks[2]);
		Assert.Contains("UICanvas/ItemPanel/origamis/Icon: ●", looks[3].Lines());
		Assert.Contains("UICanvas/ItemPanel/greenOrigami/Icon: ●", looks[3].Lines());
	}

	/// <summary>The window leads to the garden even when it was looked at before the hallway.</summary>
	[Fact]
	public void TheWindowStillLeadsToTheGardenAfterAnEarlierLook()
	{
		var data = SaveFile.At("Fourth_Game", "MyRoom", "Scene2", "Local1");
		data.smallKeys["FourthGame_MyRoom_Scene2.Local1_click2"] = true;
		data.smallKeys["ENTER_ROUKA"] = true;
		string output = PlayerRun.From(data).Play("Fourth_Game --load", "wait 1", "click click2",
			"click ChatWindow", "click ChatWindow", "click ChatWindow", "click ChatWindow", "wait 1", "look");
		Assert.Contains("UICanvas/PlaceNameText: 庭", output.Lines());
	}
}
