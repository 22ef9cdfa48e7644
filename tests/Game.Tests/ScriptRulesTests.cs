/*
 * Checks how CommandController runs a page of @ commands, calling it directly in this process.
 * Each test first loads a fresh scene with the managers and a disabled ScenarioManager, then feeds
 * a page and reads the big flags it set.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The novel script rules CommandController applies to a page.
/// </summary>
[Collection("world")]
public class ScriptRulesTests
{
	static CommandController Controller()
	{
		World.Load(() =>
		{
			// ScenarioManager is added disabled so Unity never calls its own update, yet the wait
			// test still reads its m_waitFlg through Instance.
			var go = World.Managers();
			go.AddComponent<CommandController>();
			go.AddComponent<ScenarioManager>().enabled = false;
		});
		return CommandController.Instance;
	}

	static bool Big(string key) { return FlagManager.Instance.GetBigFlag(key); }

	[Fact]
	public void EveryCommandOfAPageRunsInOrderAndAQuotedValueKeepsItsSpaces()
	{
		var controller = Controller();
		// The @nothing line sits between two flags; both being set shows the page goes on past it,
		// and the quotes keep TWO WORDS as one key.
		controller.CommandProcess("@flag type=big key=FIRST value=true\n@nothing at=all\n@flag type=big key=\"TWO WORDS\" value=true\n");
		Assert.True(Big("FIRST"));
		Assert.True(Big("TWO WORDS"));
	}

	[Fact]
	public void AWaitHoldsTheRestOfItsPageUntilItEnds()
	{
		var controller = Controller();
		controller.CommandProcess("@flag type=big key=BEFORE value=true\n@wait time=1\n@flag type=big key=AFTER value=true");
		Assert.True(Big("BEFORE"));
		Assert.False(Big("AFTER"));
		Assert.True(ScenarioManager.Instance.m_waitFlg);
		// World.Wait steps whole frames, so 1.2 seconds passes the one-second wait with a margin.
		World.Wait(1.2f);
		Assert.True(Big("AFTER"));
		Assert.False(ScenarioManager.Instance.m_waitFlg);
	}

	[Fact]
	public void APreCommandPassRunsOnlyWhatPrepares()
	{
		var controller = Controller();
		controller.PreCommandProcess("@flag type=big key=EARLY value=true");
		Assert.False(Big("EARLY"));
	}

	[Fact]
	public void ACommandMissingAKeyFails()
	{
		var controller = Controller();
		// This flag line has no key=, and it fails with a KeyNotFoundException rather than being
		// skipped.
		Assert.Throws<KeyNotFoundException>(() => controller.CommandProcess("@flag type=big value=true"));
	}
}
