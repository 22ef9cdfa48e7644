using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// A tappable spot that keeps no flags; a tap is a click on its state.
/// </summary>
public class ClickPointWithoutKey : MonoBehaviour, IPointerClickHandler
{
	private IClickState state;

	public void SetState(IClickState state)
	{
		this.state = state;
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		state.OnClick();
	}
}
