using System.Collections.Generic;
using System.Linq;
using Xunit;

/// <summary>Episode 5 (coast and harbor), played through the player from Fifth_Novel to Sixth_Novel, and konauka's rules.</summary>
public class Episode5Tests
{
	/// <summary>The whole path, as a user types it from the start of Fifth_Game.</summary>
	public static readonly string[] Path =
	{
		"wait 1", "click ChatWindow", "click ChatWindow", "click ChatWindow",
		// Yosuke's walk chat opens the way left; the stick in the shed pulls the memo out from under the cats
		"click click1", "wait 1", "click ChatWindow", "click ChatWindow", "click ChatWindow", "click ChatWindow",
		"flick PlaceView 320 0", "click LeftArrow", "wait 1", "click click2", "click click3", "click ReturnArrow", "wait 1",
		"click click3", "wait 1", "click ChatWindow", "click ChatWindow", "click stick_a", "click click3", "wait 1",
		"click ChatWindow", "click ChatWindow", "click ChatWindow", "click ChatWindow",
		// konauka is called, breaks the box for the matatabi, and the cats are told to go
		"longpress ChatWindow", "type InputField こなうか", "click HatugenButton", "wait 1", Output.Mark, "look",
		"click click2", "click konauka", "click click1", "wait 1", "click click2", "click ReturnArrow", "wait 1",
		"click matatabi", "click click3", "wait 1", "click ChatWindow", "click ChatWindow",
		"longpress ChatWindow", "type InputField どいて！", "click HatugenButton", "wait 1",
		"click ChatWindow", "click ChatWindow", "click ChatWindow", "wait 1", "click area1", "wait 1",
		// the harbor: the weight for the bear, then the fisherman
		"click omori_a", "click click1", "wait 1", "click ChatWindow", "click ChatWindow", "click ChatWindow",
		"click click2", "click click1", "wait 1", "click ChatWindow", "click ChatWindow", "click ChatWindow", "wait 1",
		// Rumi on the beach: all three choices
		"click ReturnArrow", "wait 1", "flick PlaceView -320 0", "click RightArrow", "wait 1",
		"click click5", "wait 1", "click ChatWindow", "click ChatWindow", "click ChatWindow", "click ChatWindow", "wait 1",
		"click select1", "click ChatWindow", "click ChatWindow", "click select2", "click ChatWindow", "click ChatWindow",
		"click select3", "click ChatWindow", "click ChatWindow", "wait 1", "click ChatWindow", "click ChatWindow", "click ChatWindow", "wait 1",
		// the second bear turns the stick into a rod, and the rod on the rocks ends the episode
		"flick PlaceView 320 0", "click LeftArrow", "wait 1", "click area1", "wait 1",
		"click click1", "wait 1", "click ChatWindow", "click ChatWindow", "click ChatWindow", "wait 1", Output.Mark, "look",
		"click select1", "click ChatWindow", "click ChatWindow", "click ChatWindow", "wait 1",
		"click ReturnArrow", "wait 1", "flick PlaceView -320 0", "click RightArrow", "wait 1",
		"click click4", "click stick_b", "click click1", "wait 1",
		"click ChatWindow", "click ChatWindow", "click ChatWindow", "click ChatWindow", "wait 7",
	};

	const string Konauka = "UICanvas/MemberPanel/konauka/Icon: ●";

	/// <summary>The path up to the memo, which lets konauka be called.</summary>
	static IEnumerable<string> ToMemo { get { return Path.TakeWhile(c => c != "longpress ChatWindow"); } }

	static string[] Say(string text) { return new[] { "longpress ChatWindow", "type InputField " + text, "click HatugenButton", "wait 1", Output.Mark, "look" }; }

	[Fact]
	public void TheEpisodePlaysFromTheFifthNovelToTheSixthNovel()
	{
		var run = new PlayerRun();
		var commands = new System.Collections.Generic.List<string>(Output.SkipNovel);
		commands.AddRange(Path);
		string output = run.Play("Fifth_Novel", commands.ToArray());
		string[] looks = output.Looks();
		Assert.Contains(Konauka, looks[1].Lines());
		Assert.DoesNotContain("ItemPanel/origamis", looks[1]);
		Assert.Contains("sound hammer", output.Lines());
		Assert.Contains("PlaceView/PlaceContent/Main/select2taku/select1/titleText: 棒をわたす", looks[2].Lines());
		Assert.Contains("scene Sixth_Novel", output.Lines());
		Assert.Equal("Sixth_Novel", SaveFile.Read(run.SavePath).unitySceneName);
	}

	/// <summary>Before the memo the call does nothing; after it, bad weather, not ready and weak each answer instead.</summary>
	[Fact]
	public void KonaukaAnswersTheCallOnlyAfterTheMemoAndWhenAllIsWell()
	{
		var run = new PlayerRun();
		var commands = Path.Take(4).Concat(Say("こなうか")).Concat(ToMemo.Skip(4));
		string[] looks = run.Play("Fifth_Game", commands.ToArray()).Looks();
		Assert.DoesNotContain("konauka/Icon", looks[1]);
		Assert.DoesNotContain("こなうかは", looks[1]);
		var answers = new Dictionary<string, string>
		{
			{ "WEATHER_OK", "天気が悪くて、こなうかは出てこない。" },
			{ "KONAUKA_READY", "こなうかはまだ出てこられないようだ。" },
			{ "KONAUKA_GENKI_OK", "こなうかは弱っていて、出てこられない。" },
		};
		foreach (var answer in answers)
		{
			var data = SaveFile.Read(run.SavePath);
			data.smallKeys[answer.Key] = false;
			var again = new PlayerRun();
			SaveFile.Write(again.SavePath, data);
			string look = again.Play("Fifth_Game --load", Say("こなうか")).Looks()[1];
			Assert.Contains("GameManagers/PlaceMessage: " + answer.Value, look.Lines());
			Assert.DoesNotContain("konauka/Icon", look);
		}
	}

	/// <summary>Typed words replace the default call and return phrases, an empty one restores it, and reset restores both.</summary>
	[Fact]
	public void TheSettingsPanelsWordsReplaceTheDefaultsUntilEmptiedOrReset()
	{
		var commands = new List<string>(ToMemo) { "type CallInputField ぴかぴか", "type ReturnInputField ねんね" };
		foreach (var word in new[] { "こなうか", "ぴかぴか", "もどって", "ねんね" }) commands.AddRange(Say(word));
		commands.AddRange(new[] { "click ResetButton", Output.Mark, "look" });
		commands.AddRange(Say("おいで"));
		commands.AddRange(Say("おやすみ"));
		commands.AddRange(new[] { "type CallInputField ぴかぴか", "type CallInputField", Output.Mark, "look" });
		string[] looks = new PlayerRun().Play("Fifth_Game", commands.ToArray()).Looks();
		Assert.DoesNotContain("konauka/Icon", looks[1]);
		Assert.Contains(Konauka, looks[2].Lines());
		Assert.DoesNotContain("ItemPanel/origamis", looks[2]);
		Assert.Contains(Konauka, looks[3].Lines());
		Assert.DoesNotContain("konauka/Icon", looks[4]);
		Assert.Contains("UICanvas/ItemPanel/origamis/Icon: ●", looks[4].Lines());
		Assert.Contains("KonaukaSettings/CallInputField: こなうか", looks[5].Lines());
		Assert.Contains("KonaukaSettings/ReturnInputField: もどって", looks[5].Lines());
		Assert.Contains(Konauka, looks[6].Lines());
		Assert.DoesNotContain("konauka/Icon", looks[7]);
		Assert.Contains("KonaukaSettings/CallInputField: こなうか", looks[8].Lines());
	}
}
