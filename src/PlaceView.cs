/*
 * Passes scroll changes of its ScrollRect to PlaceManager's arrow visibility check unless the
 * local sets DONT_SCROLL. It can also stop the scroll's inertia.
 */
using UnityEngine;

public class PlaceView : MonoBehaviour
{
	public UnityEngine.UI.ScrollRect scrollRect;


	void Start()
	{
		scrollRect.onValueChanged.AddListener(OnScrollValueChanged);
	}
	
	void Update(){}

	void OnScrollValueChanged(Vector2 value)
	{
		if(SingletonMonoBehaviour<PlaceManager>.Instance.Local.DONT_SCROLL) return;

		SingletonMonoBehaviour<PlaceManager>.Instance.CheckArrowsVisible();
	}

	public void StopMovement()
	{
		scrollRect.StopMovement();
	}
}
