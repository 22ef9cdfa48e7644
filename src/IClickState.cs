using Lanvavan;

/// <summary>
/// What a click point does. ClickPoint hands a tap to OnClick, or to OnItemUse or OnMemberUse while
/// an item or a member is selected; the use methods return true when it was used.
/// </summary>
public interface IClickState
{
	void OnClick();

	bool OnItemUse(SimpleInfo info);

	bool OnMemberUse(SimpleInfo info);

	void ModKey(int num);
}
