using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// A tappable spot in a local or zoom view. Its visibility is kept in saved flags as MobSimple keeps
/// it; a tap goes to the current state, as an item use while an item is selected, a member use while
/// a member is, else as a click.
/// </summary>
public class ClickPoint : MobSimple, IPointerClickHandler
{
	private IClickState state;

	/// <summary>
	/// Builds the visibility keys from obj and registers the states; the first one is current, and
	/// SetState switches to any of them later. Each later state gets a key of its own (click1_2,
	/// click1_3), so one state's flag and caption do not stand for another's.
	/// </summary>
	public void SetKey(Object obj, params IClickState[] states)
	{
		base.SetKey(obj);
		state = states[0];
		for (int i = 1; i < states.Length; i++)
		{
			states[i].ModKey(i + 1);
		}
	}

	public void SetState(IClickState state)
	{
		this.state = state;
	}

	public bool IsVisible()
	{
		return SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag(keyVisible);
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		if (SingletonMonoBehaviour<ItemManager>.Instance.selected)
		{
			state.OnItemUse(SingletonMonoBehaviour<ItemManager>.Instance.selectedInfo);
		}
		else if (SingletonMonoBehaviour<MemberManager>.Instance.selected)
		{
			state.OnMemberUse(SingletonMonoBehaviour<MemberManager>.Instance.selectedInfo);
		}
		else
		{
			state.OnClick();
		}
	}
}
