/*
 * Records the active scene name for saving and slides tmp to x = 100 over six seconds. When the
 * slide ends, it fades the screen out over three seconds and loads Fourth_Novel.
 */
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Eyecatch1 : MonoBehaviour
{
	public GameObject tmp;

	void Awake ()
	{
	}

	// Use this for initialization
	void Start ()
	{
		// セーブ用シーン名
		SingletonMonoBehaviour<SaveLoadManager>.Instance.data.unitySceneName = SceneManager.GetActiveScene ().name;


		StartTimer ();

	}

	// Update is called once per frame
	void Update ()
	{
	}

	void StartTimer ()
	{
		//何も指定せずtimeで再生時間を設定。
		iTween.MoveTo (tmp, iTween.Hash ("x", 100, "time", 6.0f, "oncompletetarget", gameObject, "oncomplete", "OnComplete"));
	}

	public void OnComplete ()
	{
		Debug.Log ("OnComplete");
		SingletonMonoBehaviour<TransitionManager>.Instance.FadeOut (3.0f, TMPFunc, 0.0f);
	}

	public void TMPFunc ()
	{
		SingletonMonoBehaviour<GameManager>.Instance.NextScene ("Fourth_Novel");
	}


}
