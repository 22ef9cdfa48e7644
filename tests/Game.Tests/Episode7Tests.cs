using System.Linq;
using Xunit;

/// <summary>Episode 7 (Landavan in the rain, and the Last place), played through the player to both endings.</summary>
public class Episode7Tests
{
	/// <summary>From the start of Seventh_Game to the 2-choice panel.</summary>
	public static readonly string[] ToChoice =
	{
		"wait 1", "click ChatWindow", "click ChatWindow", "click ChatWindow", "click ChatWindow",
		// the gutter gives the pet bottle; filled there, Rumi takes it to the dog
		"click click1", "click click1", "click ChatWindow",
		"click petBottle", "click click1", "click ChatWindow", "click ChatWindow", "click ReturnArrow",
		// omori_a on Rumi: she gives it back and the panel opens
		"click omori_a", "click click3", "click ChatWindow", "click ChatWindow", "click ChatWindow", "click ChatWindow", "look",
	};

	/// <summary>Choice 1: home with Rumi, and the fade to the first ending.</summary>
	public static readonly string[] EndingA = { "click select1", "click ChatWindow", "click ChatWindow", "wait 6.5" };

	/// <summary>Choice 2: Kei and the dog join, Kei's close-up leads to Last, and the fuda frees the creature.</summary>
	public static readonly string[] EndingB =
	{
		"click select2", "click ChatWindow", "click ChatWindow", "click ChatWindow", "wait 1.5",
		"longpress kei_private", "click omori_a", "click click1", "click ChatWindow",
		// Last: the fuda, then the origami on the fuda and on the trap
		"click ChatWindow", "click ChatWindow", "click ChatWindow", "click ChatWindow",
		"longpress fuda", "click origami_a", "click click1", "click KakudaiCloseButton",
		"click click1", "click origami_a", "click click1", "click ChatWindow", "click ReturnArrow", "look",
		// say the creature's name, then call konauka
		"longpress ChatWindow", "type InputField フリー", "click HatugenButton", "wait 1",
		"click ChatWindow", "click ChatWindow", "click ChatWindow", "click ChatWindow",
		"longpress ChatWindow", "type InputField こなうか", "click HatugenButton", "wait 1",
		"click ChatWindow", "click ChatWindow", "click ChatWindow", "look",
		// the fuda on its point, and the long fade
		"click fuda", "click click2", "wait 1", "click ChatWindow", "click ChatWindow", "click ChatWindow", "wait 10.5",
	};

	static string[] Join(params string[][] parts) { return parts.SelectMany(p => p).ToArray(); }

	static void EndsAtTheTitle(string output, string ending)
	{
		Assert.Contains("scene " + ending, output.Lines());
		Assert.True(output.IndexOf("scene " + ending) < output.IndexOf("scene Title"));
	}

	[Fact]
	public void FromTheNovelTheFirstChoiceGoesHomeToEndingA()
	{
		string output = new PlayerRun().Play("Seventh_Novel", Join(Output.SkipNovel, ToChoice, EndingA, Output.SkipNovel));
		var lines = output.Lines();
		Assert.Contains("scene Seventh_Game", lines);
		Assert.Contains("sound rain_a", lines);
		Assert.Contains("UICanvas/PlaceNameText: 雨のランバヴァン", lines);
		Assert.Contains("PlaceView/PlaceContent/Main/select2taku/select1/titleText: るみと家に帰る", lines);
		Assert.DoesNotContain("EndingB_Novel", output);
		EndsAtTheTitle(output, "EndingA_Novel");
	}

	[Fact]
	public void FromTheGameTheSecondChoiceGoesToTheLastPlaceAndEndingB()
	{
		string output = new PlayerRun().Play("Seventh_Game", Join(ToChoice, EndingB, Output.SkipNovel));
		var lines = output.Lines();
		Assert.Contains("UICanvas/MemberPanel/kei_private/Icon: ●", lines);
		Assert.Contains("UICanvas/PlaceNameText: 最後の場所", lines);
		Assert.Contains("UICanvas/ItemPanel/fuda/Icon: ●", lines);
		Assert.Contains("UICanvas/MemberPanel/konauka/Icon: ●", lines);
		Assert.Contains("sound konauka", lines);
		Assert.DoesNotContain("EndingA_Novel", output);
		EndsAtTheTitle(output, "EndingB_Novel");
	}
}
