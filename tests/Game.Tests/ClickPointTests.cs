/*
 * Puts a ClickPoint between two recording click states and taps it three times: with nothing
 * selected, with an item selected, then with a member selected after SetState has switched to the
 * second state.
 */
using System.Collections.Generic;
using Lanvavan;
using UnityEngine;
using Xunit;

/// <summary>
/// Where a tap on a click point goes.
/// </summary>
[Collection("world")]
public class ClickPointTests
{
	/// <summary>
	/// Records each call as its name plus the kind and id; both use methods return true.
	/// </summary>
	sealed class Recorder : IClickState
	{
		public readonly List<string> calls = new List<string>();
		readonly string name;

		public Recorder(string name) { this.name = name; }

		public void OnClick() { calls.Add(name + " click"); }

		public bool OnItemUse(SimpleInfo info) { calls.Add(name + " item " + info.id); return true; }

		public bool OnMemberUse(SimpleInfo info) { calls.Add(name + " member " + info.id); return true; }

		public void ModKey(int num) { }
	}

	static ClickPoint Point()
	{
		ClickPoint point = null;
		// The managers are added inside World.Load, so ItemManager.Instance and
		// MemberManager.Instance can be set before the taps read the selections.
		World.Load(() =>
		{
			var go = World.Managers();
			go.AddComponent<ItemManager>();
			go.AddComponent<MemberManager>();
			point = new GameObject("click1").AddComponent<ClickPoint>();
		});
		return point;
	}

	[Fact]
	public void ATapIsAnItemUseAMemberUseOrAClick()
	{
		var point = Point();
		var first = new Recorder("first");
		var second = new Recorder("second");
		point.SetKey(point, first, second);

		point.OnPointerClick(null);
		ItemManager.Instance.selected = true;
		ItemManager.Instance.selectedInfo = new ItemInfo("candy", "Candy", "candy", "", false, false);
		point.OnPointerClick(null);
		// The item is unselected first, so the third tap is expected as a member use and not as
		// another item use.
		ItemManager.Instance.selected = false;
		MemberManager.Instance.selected = true;
		MemberManager.Instance.selectedInfo = new MemberInfo("kuma", "", "kuma", "", true, "", "ffffff", false);
		point.SetState(second);
		point.OnPointerClick(null);

		Assert.Equal(new[] { "first click", "first item candy" }, first.calls);
		Assert.Equal(new[] { "second member kuma" }, second.calls);
	}
}
