using Xunit;

/// <summary>Episode 1 (Landavan), played through the player from New game to Second_Novel.</summary>
public class Episode1Tests
{
	/// <summary>The whole path, as a user types it from the start of First_Game.</summary>
	public static readonly string[] Path =
	{
		"wait 1", "click ChatWindow", "click ChatWindow",
		// the grass order puzzle: green, green, blue, green, blue gives bin_a
		"click clickArea1", "click click1", "click click1", "click click2", "click click1", "click click2",
		"wait 1", "click ChatWindow", "look",
		// the pizza blocks the way; the old woman then gives the candy
		"click click3", "click click1", "click ChatWindow", "click ReturnArrow", "click ReturnArrow",
		"wait 1", "click click4", "wait 1", "click ChatWindow", "click ChatWindow",
		// the candy on the pizza opens the way to Scene2
		"click clickArea1", "click click3", "click candy", "click click1", "wait 1", "click ChatWindow",
		"click area1", "wait 1", "click click3",
		// in the close-ups: the weight's chat, then the weight in the bin drives the crow away
		"longpress omori_a", "click click1", "click ChatWindow", "longpress bin_a", "click omori_a", "click click1",
		"click KakudaiCloseButton", "wait 1",
		// the dialog leads to the peek, and the last chat fades out to the next novel
		"click click1", "look", "click yesText", "wait 1", "click ChatWindow", "click click1", "wait 1", "click ChatWindow",
		"wait 1", "click ChatWindow", "click ChatWindow", "click ChatWindow", "wait 5",
	};

	[Fact]
	public void TheEpisodePlaysFromNewGameToTheSecondNovel()
	{
		var run = new PlayerRun();
		var commands = new System.Collections.Generic.List<string> { "wait 3", "click NewGameButton", "wait 2.5" };
		commands.AddRange(Path);
		string output = run.Play("Title", commands.ToArray());
		var lines = output.Lines();
		Assert.Contains("UICanvas/ItemPanel/bin_a/Icon: ●", lines);
		Assert.Contains("sound crow1", lines);
		Assert.Contains("PlaceView/PlaceContent/Main/dialog/titleText: 塀のすき間をのぞく？", lines);
		Assert.Contains("scene Second_Novel", lines);
		var data = SaveFile.Read(run.SavePath);
		Assert.Equal("Second_Novel", data.unitySceneName);
	}
}
