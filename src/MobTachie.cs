/*
 * A MobFade that places its RectTransform at left, center or right before each fade-in, show or
 * visibility sync. The x position is measured from the negated place content x position.
 */
using UnityEngine;

public class MobTachie : MobFade
{
	protected TachiePosition position;
	
	public void SetKey(Object obj, TachiePosition pos, float time = 1f)
	{
		position = pos;
		SetKey(obj, time, null);
	}

	public override void FadeIn()
	{
		SetPosition();
		base.FadeIn();
	}

	public override void VisibleOn()
	{
		SetPosition();
		base.VisibleOn();
	}

	private void SetPosition()
	{
		Debug.Log("MobTachie::SetPosition");

		RectTransform rTransform = GetComponent<RectTransform>();
		float areaXpos = SingletonMonoBehaviour<PlaceManager>.Instance.GetPlaceContentXpos();

		// With a content x of 300 the figure goes to x -420, -300 or -180. The y value is kept,
		// and any other position value leaves the transform unchanged.
		switch(position)
		{
			case TachiePosition.LEFT:
				rTransform.anchoredPosition = new Vector2(-areaXpos - 120f, rTransform.anchoredPosition.y);
				break;
			case TachiePosition.CENTER:
				rTransform.anchoredPosition = new Vector2(-areaXpos, rTransform.anchoredPosition.y);
				break;
			case TachiePosition.RIGHT:
				rTransform.anchoredPosition = new Vector2(-areaXpos + 120f, rTransform.anchoredPosition.y);
				break;
		}
	}

	public override void SyncVsible()
	{
		SetPosition();
		base.SyncVsible();
	}
}
