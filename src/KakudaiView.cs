/*
 * Drives a two-panel carousel. ResetPosition and flicks switch on one of two toggles and recenter
 * the CarouselToggler found in Start. Flicks are handled only between EnableGesture and
 * DisableGesture.
 */
using UnityEngine;
using UnityEngine.UI;

public class KakudaiView : MonoBehaviour
{
	AsPerSpec.CarouselToggler carouselToggler;
	[SerializeField]
	private Toggle panel1Tggole;
	[SerializeField]
	private Toggle panel2Tggole;

	private void Start()
	{
		carouselToggler = gameObject.GetComponent<AsPerSpec.CarouselToggler>();
	}
	
	private void Update()
	{
	
	}

	public void ResetPosition()
	{
		panel1Tggole.isOn = true;
		carouselToggler.CenterOnToggled();
	}
	
	public void OnClickCloseButton()
	{
		SingletonMonoBehaviour<KakudaiManager>.Instance.CloseKakudaiView(false, false);
	}
	
	public void EnableGesture()
	{
		GetComponent<TouchScript.Gestures.FlickGesture>().Flicked += HandleFlicked;
	}

	public void DisableGesture()
	{
		GetComponent<TouchScript.Gestures.FlickGesture>().Flicked -= HandleFlicked;
	}


	private void HandleFlicked(object sender, System.EventArgs e)
	{
		Debug.Log("<color=blue>KakudaiView::Flick!</color>");

		// Flicks are ignored while PlaceManager's area lock flag is set.
		if(SingletonMonoBehaviour<PlaceManager>.Instance.areaLockFlg) return;

		var gesture = sender as TouchScript.Gestures.FlickGesture;

		// Only a finished flick switches panels.
		if (gesture.State != TouchScript.Gestures.Gesture.GestureState.Ended) return;

		// A leftward flick (negative x) shows panel 2. Any other flick, including zero x, shows
		// panel 1.
		if (gesture.ScreenFlickVector.x < 0)
		{
			panel2Tggole.isOn = true;
			carouselToggler.CenterOnToggled();
		}
		else
		{
			panel1Tggole.isOn = true;
			carouselToggler.CenterOnToggled();
		}
	}
}
