/*
 * Opens a place through PlaceManager. In continue mode it passes no scene and offset zero.
 * Otherwise it passes the given scene, or defaultTarget when that is null or empty, at xpos.
 */
using UnityEngine;

public class PlaceBase : MonoBehaviour {


	public string defaultTarget;
	public string placeKey;

	void Start() {}

	void Update() {}

	public void OnView(string sceneName, float xpos)
	{
		Debug.Log("PlaceBase::OnView()");

		if(SingletonMonoBehaviour<GameManager>.Instance.CONTINUE_MODE)
		{
			SingletonMonoBehaviour<PlaceManager>.Instance.ChangeScene(null, null, 0f);
		}
		else
		{
			if(string.IsNullOrEmpty(sceneName))
			{
				SingletonMonoBehaviour<PlaceManager>.Instance.ChangeScene(defaultTarget, null, xpos);
			}
			else
			{
				SingletonMonoBehaviour<PlaceManager>.Instance.ChangeScene(sceneName, null, xpos);
			}
		}
	}
}
