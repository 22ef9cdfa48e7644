using UnityEngine;

public class SceneBase : MonoBehaviour {


	public string defaultTarget;

	void Start() {}

	void Update() {}

	/// <summary>
	/// Same as PlaceBase.OnView but for locals. The local left behind goes back to the scene it came
	/// from (callByScene), except in continue mode, which only restores the saved local.
	/// </summary>
	public void OnView(string localName, float xpos)
	{
		Debug.Log("PlaceBase::OnView()");

		if(SingletonMonoBehaviour<GameManager>.Instance.CONTINUE_MODE)
		{
			SingletonMonoBehaviour<PlaceManager>.Instance.ChangeLocal(null, 0f, false);
		}
		else
		{
			if(string.IsNullOrEmpty(localName))
			{
				SingletonMonoBehaviour<PlaceManager>.Instance.ChangeLocal(defaultTarget, xpos, true);
			}
			else
			{
				SingletonMonoBehaviour<PlaceManager>.Instance.ChangeLocal(localName, xpos, true);
			}
		}
	}
}
