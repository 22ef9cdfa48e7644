/*
 * Startup screen that loads or creates save data and then waits before picking the next scene.
 * Awake calls FirstTime when no save file exists, and also when Load fails, in which case it shows
 * the error dialog. Update starts the timer once, after the platform splash screen ends and the
 * dialog is closed; the dialog button starts it directly. OnComplete goes to Title if PLAYED is
 * set and to Op_Novel otherwise.
 */
using UnityEngine;
using Util;

public class Splash : MonoBehaviour {

	public GameObject tmp;
	public GameObject loadErrDialog;

	/// <summary>
	/// Set before the timer starts, so Update and the dialog button never start it twice.
	/// </summary>
	bool startFlg;

	public Splash() {}

	void Awake() {
		if (!SingletonMonoBehaviour<SaveLoadManager>.Instance.CheckFileExist()) {
			SingletonMonoBehaviour<SaveLoadManager>.Instance.FirstTime();
		} else {
			bool ret = SingletonMonoBehaviour<SaveLoadManager>.Instance.Load();
			if (ret == true) {

			} else {
				loadErrDialog.SetActive(true);
				SingletonMonoBehaviour<SaveLoadManager>.Instance.FirstTime ();
			}
		}
	}

	void Start() {

	}

	void Update() {
		if (startFlg) return;

		if (!Application.isShowingSplashScreen && !loadErrDialog.activeSelf) {
			startFlg = true;
			StartTimer();
		}
	}

	void StartTimer() {
		// Moving tmp to x 100 over 3 seconds serves only as a delay, and its oncomplete calls
		// OnComplete on this object.
		iTween.MoveTo (tmp, iTween.Hash ("x", 100, "time", 3f, "oncompletetarget", this.gameObject, "oncomplete", "OnComplete"));
	}

	public void OnComplete() {
		Debug.Log ("OnComplete");
		if (SingletonMonoBehaviour<FlagManager>.Instance.GetBigFlag ("PLAYED")) SingletonMonoBehaviour<GameManager>.Instance.NextScene ("Title");
		else SingletonMonoBehaviour<GameManager>.Instance.NextScene ("Op_Novel");
	}

	public void OnClickLoadErrDialogBtn() {
		startFlg = true;
		loadErrDialog.SetActive(false);
		StartTimer();
	}
}
