using System.Collections.Generic;
using Xunit;

/// <summary>Episode 3 (Landavan again), played through the player from Third_Novel to Fourth_Novel.</summary>
public class Episode3Tests
{
	/// <summary>The whole path, as a user types it from the start of Third_Game.</summary>
	public static readonly string[] Path =
	{
		"wait 1", "click ChatWindow", "click ChatWindow",
		// the cop's chat opens the way right; the coin lies one level down
		"click click3", "click click1", "click ChatWindow", "click ChatWindow", "click ChatWindow",
		"click click2", "click click2", "click ReturnArrow", "click ReturnArrow",
		// the coin on both screws shows the lid, which hides scope_a
		"click click2", "click coin", "click click1", "wait 1", "click coin", "click click2", "wait 1",
		"click click3", "click click3", Output.Mark, "look", "click ReturnArrow",
		// the coin on the cop gives the lens; in the Scope_a close-up the lens makes scope_b
		"click click3", "click coin", "click click1", "click ChatWindow", "click ChatWindow", "click ChatWindow",
		"longpress scope_a", "click lens", "click click1", "click KakudaiCloseButton", "wait 1",
		// scope_b on the pizza in Scene2, then on the cop, opens the emergency stairs
		"click ReturnArrow", "flick PlaceView -640 0", "click RightArrow",
		"click scope_b", "click click1", "click ChatWindow", "click ChatWindow",
		"flick PlaceView 640 0", "click LeftArrow", "click click3",
		"click scope_b", "click click1", "click ChatWindow", "click ChatWindow", "click ChatWindow",
		"click click3", "click area1", "wait 1", "click ChatWindow", "click ChatWindow", "click ChatWindow", "click ChatWindow",
		// bin_b from the bag's close-up on the last point; the fade goes to the eyecatch
		"longpress kaban", "click click1", "click KakudaiCloseButton", Output.Mark, "look",
		"click bin_b", "click click1", "click ChatWindow", "click ChatWindow", "wait 8", "wait 10",
	};

	[Fact]
	public void TheEpisodePlaysFromTheThirdNovelToTheFourthNovel()
	{
		var run = new PlayerRun();
		var commands = new System.Collections.Generic.List<string>(Output.SkipNovel);
		commands.AddRange(Path);
		string output = run.Play("Third_Novel", commands.ToArray());
		var lines = output.Lines();
		string[] looks = output.Looks();
		Assert.Contains("UICanvas/ItemPanel/scope_a/Icon: ●", looks[1].Lines());
		Assert.Contains("UICanvas/ItemPanel/bin_b/Icon: ●", looks[2].Lines());
		Assert.Contains("UICanvas/ItemPanel/scope_b/Icon: ●", looks[2].Lines());
		Assert.DoesNotContain("lens", looks[2]);
		Assert.Equal(new[] { "scene Third_Game", "scene Eyecatch1", "scene Fourth_Novel" },
			System.Array.FindAll(lines, l => l == "scene Third_Game" || l == "scene Eyecatch1" || l == "scene Fourth_Novel"));
		Assert.Equal("Fourth_Novel", SaveFile.Read(run.SavePath).unitySceneName);
	}

	/// <summary>
	/// The pool local XXX has no way in from the code, so it starts from a save whose local is XXX:
	/// bin2 fills the pools, the order 2, 3, 4, 1 starts the fountain, the bottle ends the episode.
	/// </summary>
	[Fact]
	public void ThePoolPuzzleLocalPlaysFromASaveToTheEyecatch()
	{
		string output = PlayerRun.From(SaveFile.At("Third_Game", "Landavan", "Scene1", "XXX", "kaban", "bin2")).Play("Third_Game --load", "wait 1", "click click5", "click ChatWindow",
			"click bin2", "click click5", "click ChatWindow", "wait 2", "click click2", "click click3", "click click4", "click click1",
			"click ChatWindow", "click ChatWindow", Output.Mark, "look",
			"click emptyBottle1", "click click5", "click ChatWindow", "click ChatWindow", "wait 8", "wait 10");
		Assert.Contains("UICanvas/ItemPanel/emptyBottle1/Icon: ●", output.Looks()[1].Lines());
		Assert.Contains("scene Eyecatch1", output.Lines());
		Assert.Contains("scene Fourth_Novel", output.Lines());
	}
}
