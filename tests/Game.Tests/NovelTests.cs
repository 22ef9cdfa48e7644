/*
 * Plays the novel scenes through PlayerRun and checks the printed main text, backlog, skip dialog,
 * scene changes and saved flags. NovelPictureTests runs a scene in World instead and reads the
 * RawImage components, because pictures are not among the printed lines.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The novel scenes, driven through the player.</summary>
public class NovelTests
{
	/// <summary>
	/// Prefixes of printed lines. MainText returns a look's first main-text line, or null when the
	/// look has none, as when the backlog is open.
	/// </summary>
	const string Backlog = "NovelCanvas/BackLogWindow/BackLogText: ";
	const string Main = "NovelCanvas/MainWindow/MainText: ";

	static string MainText(string look) { return look.Lines().FirstOrDefault(l => l.StartsWith(Main)); }

	[Fact]
	public void ANovelTypesItsPagesPlaysItsSoundsAndFadesIntoTheNextSceneSavingOnTheWay()
	{
		var run = new PlayerRun();
		// At 1.5 s the first page is still typing, so the next look holds a longer prefix of the
		// same line. The scene change comes only in the last wait.
		string output = run.Play("Second_Novel", "wait 1.5", Output.Mark, "look", "wait 2", Output.Mark, "look",
			"click MainText", "wait 3", "click MainText", Output.Mark, "look", "wait 1.5");
		string[] looks = output.Looks();
		Assert.Contains("sound school", looks[0].Lines());
		Assert.StartsWith(Main + "放課後の", MainText(looks[1]));
		Assert.True(MainText(looks[1]).Length < MainText(looks[2]).Length);
		Assert.Equal(Main + "放課後の教室。図書室の鍵がなくなったらしい。", MainText(looks[2]));
		Assert.DoesNotContain("Second_Game", looks[2]);
		Assert.Contains("scene Second_Game", looks[3].Lines());
		Assert.True(SaveFile.Read(run.SavePath).Big("EP_SECOND"));

		// Third_Novel needs no closing wait: Third_Game is already loaded when the look after the
		// last click is taken.
		string noFade = new PlayerRun().Play("Third_Novel", "wait 5", "click MainText", "wait 5", "click MainText", Output.Mark, "look");
		Assert.Contains("scene Third_Game", noFade.Looks()[0].Lines());
	}

	[Fact]
	public void ATapCompletesTheLineThenGoesOnAndDoesNothingDuringAWait()
	{
		// A tap while a line types completes it. During the wait that follows, a tap leaves the
		// same line on screen, so looks[2] and looks[3] match.
		string output = new PlayerRun().Play("Op_Novel", "wait 1.3", "click MainText", Output.Mark, "look",
			"click MainText", "wait 3", "click MainText", Output.Mark, "look", "click MainText", Output.Mark, "look", "wait 4.5", Output.Mark, "look");
		string[] looks = output.Looks();
		Assert.Equal(Main + "ランバヴァンの町に朝の鐘が鳴る。", MainText(looks[1]));
		Assert.Contains("sound bell", looks[1].Lines());
		Assert.Equal(Main + "ひとみは鞄をつかんで家を飛び出した。", MainText(looks[2]));
		Assert.Equal(Main + "ひとみは鞄をつかんで家を飛び出した。", MainText(looks[3]));
		Assert.Equal(Main + "「今日こそ、あの噂を確かめるんだ」", MainText(looks[4]));
	}

	[Fact]
	public void AFlickDownOpensTheBacklogAndItsReturnButtonClosesIt()
	{
		// The flick of +50 leaves the main text in place. The flick of -50 opens the backlog,
		// which hides the main text until ReturnButton brings back the same line.
		string output = new PlayerRun().Play("Op_Novel", "wait 3", "click MainText", "wait 3",
			"flick MainText 0 50", Output.Mark, "look", "flick MainText 0 -50", "wait 0.5", Output.Mark, "look", "click ReturnButton", Output.Mark, "look");
		string[] looks = output.Looks();
		Assert.NotNull(MainText(looks[1]));
		Assert.Contains(Backlog + "ランバヴァンの町に朝の鐘が鳴る。", looks[2]);
		Assert.Null(MainText(looks[2]));
		Assert.Contains("NovelCanvas/BackLogWindow/ReturnButton/Text: もどる", looks[2].Lines());
		Assert.Equal(Main + "ひとみは鞄をつかんで家を飛び出した。", MainText(looks[3]));
		Assert.DoesNotContain("ReturnButton", looks[3]);
	}

	[Fact]
	public void ALongPressAsksToSkipNoClosesAndYesRunsTheLastPage()
	{
		var run = new PlayerRun();
		string output = run.Play("Fifth_Novel", "wait 2", "longpress MainText", Output.Mark, "look", "click NovelSkipDialogNo", Output.Mark, "look",
			"longpress MainText", "click NovelSkipDialogYes", "wait 1.5");
		string[] looks = output.Looks();
		Assert.Contains("NovelCanvas/NovelSkipDialog/Title: このお話をスキップしますか？", looks[1].Lines());
		Assert.DoesNotContain("NovelSkipDialog", looks[2]);
		Assert.Contains("scene Fifth_Game", looks[2].Lines());
		Assert.True(SaveFile.Read(run.SavePath).Big("EP_FIFTH"));
	}

	[Fact]
	public void TheEyecatchIsASavePointAndGoesOnToTheFourthNovel()
	{
		var run = new PlayerRun();
		// Both runs share one save path: one second in Eyecatch1 already saves it as the scene.
		// The second run sees the text at 8.5 s and Fourth_Novel only after one more second.
		run.Play("Eyecatch1", "wait 1");
		Assert.Equal("Eyecatch1", SaveFile.Read(run.SavePath).unitySceneName);
		string output = run.Play("Eyecatch1", "wait 8.5", Output.Mark, "look", "wait 1");
		Assert.Contains("Eyecatch1/Text: ― 第3話　おわり ―", output.Lines());
		Assert.DoesNotContain("Fourth_Novel", output.Looks()[0]);
		Assert.Contains("scene Fourth_Novel", output.Looks()[1].Lines());
	}
}

/// <summary>What the novel shows that the player cannot print: its pictures.</summary>
[Collection("world")]
public class NovelPictureTests
{
	/// <summary>
	/// Runs the scene in World instead of the player and reads the layers as Unity objects.
	/// </summary>
	[Fact]
	public void AnImgCommandShowsItsPictureOnTheNamedLayer()
	{
		World.Play("Op_Novel");
		World.Wait(1.5f);
		var bg = GameObject.Find("bg").GetComponent<RawImage>();
		Assert.True(bg.enabled);
		Assert.Equal("town", bg.texture.name);
		Assert.Equal(1f, bg.color.a);
		Assert.False(GameObject.Find("chara").GetComponent<RawImage>().enabled);
	}
}
