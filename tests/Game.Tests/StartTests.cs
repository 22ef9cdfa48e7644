/*
 * Drives the built player as a separate process through PlayerRun, each test with a save folder of
 * its own, and checks what it printed and the save it left. Most tests place Output.Mark before a
 * look so Looks() can split the output into states taken at known points. Some tests write a save
 * before starting, and some start a second run on the folder an earlier run filled.
 */
using System.IO;
using Xunit;

/// <summary>Boot, the title and quitting, driven through the player.</summary>
public class StartTests
{
	/// <summary>
	/// The title's cheat code as taps. The cheat test splices one extra up in after the first four
	/// to see what a wrong tap does.
	/// </summary>
	static readonly string[] cheat =
	{
		"click clickUp", "click clickUp", "click clickDown", "click clickDown",
		"click clickLeft", "click clickRight", "click clickLeft", "click clickRight",
	};

	/// <summary>A save in which the opening was seen, made by skipping it.</summary>
	static PlayerRun Played()
	{
		var run = new PlayerRun();
		// Waiting 8 seconds lets the opening novel start before the long press brings up the skip
		// dialog. The final wait lets the skip finish before the run ends.
		run.Play("", "wait 8", "longpress MainText", "click NovelSkipDialogYes", "wait 2");
		return run;
	}

	[Fact]
	public void AFirstStartMakesASaveAndPlaysTheOpening()
	{
		var run = new PlayerRun();
		string output = run.Play("", "wait 3.5");
		Assert.Contains("scene Op_Novel", output.Lines());
		// An episodeCounter of 1 shows that this first start wrote a new save.
		Assert.Equal(1, SaveFile.Read(run.SavePath).episodeCounter);
	}

	[Fact]
	public void ADamagedSaveShowsTheLoadErrorAndItsButtonGoesOn()
	{
		var run = new PlayerRun();
		// Plain text where the formatter expects its own data makes the load fail.
		File.WriteAllText(run.SavePath, "not a save");
		string output = run.Play("", "wait 5", Output.Mark, "look", "click LoadErrDialogButton", "wait 3.5");
		string dialog = "Splash/LoadErrDialog/Text: セーブデータを読み込めませんでした。最初から始めます。";
		Assert.Contains(dialog, output.Lines());
		// The dialog must be printed before the opening scene, so its button is what leads on to
		// Op_Novel.
		Assert.True(output.IndexOf(dialog) < output.IndexOf("scene Op_Novel"));
		Assert.Equal(1, SaveFile.Read(run.SavePath).episodeCounter);
	}

	[Fact]
	public void TheMenuFadesInAndNewGameStartsEpisodeOneWithFreshPlayData()
	{
		var run = new PlayerRun();
		// This save holds old flags, an item and a cheatEyeCounter of 0, so each thing New Game
		// resets can be seen.
		var old = new SaveData { unitySceneName = "Third_Novel", cheatEyeCounter = 0 };
		old.bigKeys["PLAYED"] = true;
		old.smallKeys["OLD_FLAG"] = true;
		old.slot["ItemSlot1"] = "candy";
		SaveFile.Write(run.SavePath, old);
		// looks[1] is taken before the menu has faded in and has no NewGameButton; looks[2], three
		// seconds later, shows it.
		string output = run.Play("", "wait 3.5", Output.Mark, "look", "wait 3", Output.Mark, "look", "click NewGameButton", "wait 3.5");
		string[] looks = output.Looks();
		Assert.DoesNotContain("NewGameButton", looks[1]);
		Assert.Contains("Title/NewGameButton/Text: はじめから", looks[2].Lines());
		Assert.Contains("scene First_Game", output.Lines());
		var data = SaveFile.Read(run.SavePath);
		// New Game puts cheatEyeCounter back to 3, leaves OLD_FLAG reading null and puts kaban in
		// the first slot, while the big PLAYED flag is kept.
		Assert.Equal(3, data.cheatEyeCounter);
		Assert.Null(data.smallKeys["OLD_FLAG"]);
		Assert.Equal("kaban", data.slot["ItemSlot1"]);
		Assert.True(data.Big("PLAYED"));
	}

	[Fact]
	public void CreditsOpenAndCloseAndOpeningPlaysTheOpening()
	{
		string output = new PlayerRun().Play("Title", "wait 3", "click CreditButton", Output.Mark, "look", "click CreditCloseButton", Output.Mark, "look", "click OpeningButton", "wait 1");
		string[] looks = output.Looks();
		Assert.Contains("Title/CreditPanel/Text: ランバヴァン　制作スタッフ一同", looks[1].Lines());
		Assert.DoesNotContain("CreditPanel", looks[2]);
		Assert.Contains("scene Op_Novel", output.Lines());
	}

	/// <summary>From the title, in cheat mode, the second episode's novel, as a user reaches it.</summary>
	static string[] ToSecondNovel()
	{
		// The cheat taps come before SelectButton so that SecondButton can be clicked.
		var commands = new System.Collections.Generic.List<string> { "wait 6.5" };
		commands.AddRange(cheat);
		commands.AddRange(new[] { "click SelectButton", "click SecondButton", "wait 3" });
		return commands.ToArray();
	}

	[Fact]
	public void TheEpisodePanelShowsTheEpisodesPlayedAndStartsThem()
	{
		var run = Played();
		// Entering the second episode once and skipping it lets the next run, without cheat mode,
		// show its button but no ThirdButton.
		var skip = new System.Collections.Generic.List<string>(ToSecondNovel()) { "longpress MainText", "click NovelSkipDialogYes", "wait 2" };
		run.Play("", skip.ToArray());
		string output = run.Play("", "wait 6.5", "click SelectButton", Output.Mark, "look", "click SelectCloseButton", Output.Mark, "look", "click SelectButton", "click SecondButton", "wait 1");
		string[] looks = output.Looks();
		Assert.Contains("Title/SelectPanel/SecondButton/Text: 第2話", looks[1].Lines());
		Assert.DoesNotContain("ThirdButton", looks[1]);
		Assert.DoesNotContain("SelectPanel", looks[2]);
		Assert.Contains("scene Second_Novel", output.Lines());
	}

	[Fact]
	public void TheCheatCodeTurnsCheatModeOnAndOffAndAWrongTapBreaksIt()
	{
		var commands = new System.Collections.Generic.List<string> { "wait 3" };
		commands.AddRange(cheat);
		commands.AddRange(new[] { Output.Mark, "look", "click SelectButton", Output.Mark, "look" });
		// The code with one wrong tap leaves CheatText showing in looks[3], and the whole code
		// after it removes it in looks[4].
		commands.AddRange(cheat[..4]);
		commands.Add("click clickUp");
		commands.AddRange(cheat[4..]);
		commands.AddRange(new[] { Output.Mark, "look" });
		commands.AddRange(cheat);
		commands.AddRange(new[] { Output.Mark, "look" });
		string output = new PlayerRun().Play("Title", commands.ToArray());
		string[] looks = output.Looks();
		Assert.Contains("sound act1", looks[0].Lines());
		Assert.Contains("Title/CheatText: CHEAT MODE", looks[1].Lines());
		Assert.Contains("Title/SelectPanel/SeventhButton/Text: 第7話", looks[2].Lines());
		Assert.Contains("CheatText", looks[3]);
		Assert.DoesNotContain("CheatText", looks[4]);
	}

	[Fact]
	public void QuittingSavesAndTheNextStartLoadsIt()
	{
		var run = Played();
		// The run ends when its commands run out, and the save read afterwards names the scene the
		// player was in.
		run.Play("", ToSecondNovel());
		var data = SaveFile.Read(run.SavePath);
		Assert.Equal("Second_Novel", data.unitySceneName);
		Assert.True(data.Big("PLAYED"));
		// The next start still opens on Splash and then Title, even though the save names
		// Second_Novel.
		Assert.Equal(new[] { "scene Splash", "scene Title" }, run.Play("", "wait 3.5").Lines()[..2]);
	}
}
