using Xunit;

/// <summary>Episode 6 (coast and house), played through the player from Sixth_Novel to Seventh_Novel.</summary>
public class Episode6Tests
{
	/// <summary>The whole path, as a user types it from the start of Sixth_Game.</summary>
	public static readonly string[] Path =
	{
		"wait 1", "click ChatWindow", "click ChatWindow", "click ChatWindow", "click ChatWindow",
		// the girl's riddle, answered by a statement, lends the shovel
		"flick PlaceView 320 0", "click LeftArrow", "wait 1", "click click3", "click click1",
		"wait 1", "click ChatWindow", "click ChatWindow", "click ChatWindow",
		"longpress ChatWindow", "type InputField フライパン", "click HatugenButton", "wait 1",
		"click ChatWindow", "click ChatWindow", "click click2", "click ReturnArrow",
		// konauka breaks the lid, the shovel digs twice: the small hammer
		"click click2", "longpress ChatWindow", "type InputField こなうか", "click HatugenButton", "wait 1",
		"click konauka", "click click1", "click shovel", "click click1", "click shovel", "click click1",
		"click click2", "wait 1", "click ChatWindow", "click ChatWindow",
		// back on the first beach the bear joins, and the hut's dialog leads into the house
		"click ReturnArrow", "flick PlaceView -640 0", "click RightArrow", "wait 1",
		"click ChatWindow", "wait 1", "click ChatWindow", "click ChatWindow", "click ChatWindow", "wait 2",
		"click LeftArrow", "click click1", "click click1", "click yesText", "wait 1",
		"click ChatWindow", "click ChatWindow", "click ChatWindow", "click ChatWindow", "click ChatWindow", "click ChatWindow",
		// gagged, the call comes out muffled but konauka hears it, and frees Hitomi in her close-up
		"wait 1", "longpress ChatWindow", "type InputField こなうか", "click HatugenButton", "wait 1",
		Output.Mark, "look",
		"longpress hitomi_private", "click konauka", "click click1", "wait 1",
		"click ChatWindow", "click ChatWindow", "click ChatWindow", "click KakudaiCloseButton",
		// hairpin, screwdriver, small hammer: the box door opens on the hammer
		"click click3", "click click1", "click ReturnArrow", "click click2", "click hairpin", "click click2",
		"click click2", "click ReturnArrow", "click click1", "click minusDriver", "click click1",
		"click smallHammer", "click click2", "click ReturnArrow", "click click4",
		// the hammer on the door and on the bear opens the way to the other beach
		"flick PlaceView -640 0", "click RightArrow", "click click2", "click click1", "click ReturnArrow",
		"click origami_a", "click click1", "wait 1", "click ChatWindow", "click ChatWindow", "click ChatWindow",
		"click hammer", "click click1", "wait 1", "click ChatWindow", "click ChatWindow",
		"click hammer", "click click3", "wait 1", "click ChatWindow", "click ChatWindow", "wait 1",
		"click area", "wait 1", Output.Mark, "look",
		"click ChatWindow", "click ChatWindow", "click ChatWindow", "click ChatWindow", "click ChatWindow", "wait 7",
	};

	[Fact]
	public void TheEpisodePlaysFromTheSixthNovelToTheSeventhNovel()
	{
		var run = new PlayerRun();
		var commands = new System.Collections.Generic.List<string>(Output.SkipNovel);
		commands.AddRange(Path);
		string output = run.Play("Sixth_Novel", commands.ToArray());
		string[] looks = output.Looks();
		Assert.Contains("scene Sixth_Game", looks[0].Lines());
		Assert.Contains("sound shovel", looks[0].Lines());
		Assert.Contains("<ひとみ> ふがふが……", looks[1]);
		Assert.DoesNotContain("<ひとみ> こなうか", looks[1]);
		Assert.Contains("UICanvas/MemberPanel/konauka/Icon: ●", looks[1].Lines());
		Assert.DoesNotContain("MemberPanel/kuma", looks[1]);
		Assert.Contains("UICanvas/PlaceNameText: 裏の浜辺", looks[2].Lines());
		Assert.Contains("sound sea7loop", looks[1].Lines());
		Assert.True(output.IndexOf("sound stop") < output.IndexOf("sound woodfloor1"));
		Assert.Contains("scene Seventh_Novel", looks[2].Lines());
		Assert.Equal("Seventh_Novel", SaveFile.Read(run.SavePath).unitySceneName);
	}

	/// <summary>No spot leads to the hut's lock: a save that stands there with the nipper shows it opens the hut.</summary>
	[Fact]
	public void TheNipperCutsTheHutLockAndOpensTheHut()
	{
		var run = PlayerRun.From(SaveFile.At("Sixth_Game", "Coast", "Scene2", "Local1_1", "nipper1"));
		string output = run.Play("Sixth_Game --load", "wait 1", "click nipper1", "click click1", Output.Mark, "look",
			"click click1", "click click1", Output.Mark, "look", "click yesText", "wait 1");
		string[] looks = output.Looks();
		Assert.Contains("GameManagers/PlaceMessage: ニッパーで針金を切った。", looks[1].Lines());
		Assert.DoesNotContain("ItemPanel/nipper1", looks[1]);
		Assert.Contains("PlaceView/PlaceContent/Local1/dialog/titleText: 小屋の中に入る？", looks[2].Lines());
		var saved = SaveFile.Read(run.SavePath);
		Assert.Equal("House", saved.placeName);
		Assert.True(saved.smallKeys["UNLOCK_KOYA"] is bool b && b);
	}
}
