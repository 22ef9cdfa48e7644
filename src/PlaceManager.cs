/*
 * Shows one place, scene and local view at a time inside a single scrolling content area, and
 * locks or unlocks movement around it. Awake starts Init, which loads the UICanvas scene
 * additively, waits for it, resets play data on a new game and then sets completeInit. Start's
 * StartAfterInit waits for that flag and opens either the saved place or firstPlace. ChangePlace,
 * ChangeScene and ChangeLocal each find a named child under the level above (place under
 * disablePlaceCanvas, scene under place, local under scene) and record that name in
 * SaveLoadManager data. Lock and unlock calls come in chat-driven and ordinary pairs, and they
 * switch click points, horizontal scrolling and the three arrows.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

using Lanvavan;

public class PlaceManager : SingletonMonoBehaviour<PlaceManager> {

  public Camera mainCamera;
  MoveArrow leftArrow;
  /// <summary>
  /// Each arrow property finds its button by GameObject name on first use and caches the component;
  /// if the object is absent, that first access throws.
  /// </summary>
  public MoveArrow LeftArrow {
    get { return leftArrow ?? (leftArrow = GameObject.Find("LeftButton").GetComponent<MoveArrow>()); }
  }

  MoveArrow rightArrow;
  public MoveArrow RightArrow {
    get { return rightArrow ?? (rightArrow = GameObject.Find("RightButton").GetComponent<MoveArrow>()); }
  }

  MoveArrow returnArrow;
  public MoveArrow ReturnArrow {
    get { return returnArrow  ?? (returnArrow = GameObject.Find("ReturnButton").GetComponent<MoveArrow>()); }
  }

  [SerializeField]
  Transform placeContentTransform;

  [SerializeField]
  RectTransform placeContentRectTransform;

  [SerializeField]
  PlaceView placeView;

  /// <summary>
  /// place, scene and local hold the level shown now; ChangeScene and ChangeLocal read the previous
  /// value before they replace it.
  /// </summary>
  [HideInInspector]
  public PlaceBase place;

  [HideInInspector]
  public SceneBase scene;

  LocalBase local;
  [HideInInspector]
  public LocalBase Local {
    // Falls back to GetLocal only while the field is still null; ChangeLocal assigns the field
    // directly.
    get { return local ?? (local = GetLocal()); }
  }

  /// <summary>
  /// While set, LockAreaChange and UnlockAreaChange return at once, so only UnlockAreaByChat can
  /// lift a chat lock.
  /// </summary>
  [HideInInspector]
  public bool chatLock;

  /// <summary>
  /// Set by LockArea and cleared by UnlockArea; while true, CheckArrowsVisible keeps all three
  /// arrows switched off.
  /// </summary>
  [HideInInspector]
  public bool areaLockFlg;

  Text placeNamePanelText;

  /// <summary>
  /// getStarted makes StartAfterInit open a place only once, even though GetLocal can start that
  /// coroutine again; completeInit is the signal from Init.
  /// </summary>
  bool getStarted;
  bool completeInit;

  /// <summary>
  /// Set when StartAfterInit ends, just before GameManager is asked to check whether startup is
  /// complete.
  /// </summary>
  [HideInInspector]
  public bool completeStart;

  [SerializeField]
  Transform disablePlaceCanvas;

  // ゲーム開始時のプレイス
  [SerializeField]
  string firstPlace;

  /// <summary>
  /// Starting horizontal offset of the content when a new game opens firstPlace.
  /// </summary>
  [SerializeField]
  [Range(-320, 320)]
  float firstXpos;

  public void Awake () {
    // Only the singleton instance survives; a duplicate removes this component and never runs
    // Init.
    if (this != PlaceManager.Instance) {
      Destroy(this);
      return;
    }

    StartCoroutine("Init");
  }
  
	IEnumerator Init () {

    // Hover only adds the scene when it isn't loaded, and the loaded flag can turn true on a later
    // frame, so the loop polls it once per frame.
    SceneOpeManager.Instance.Hover("UICanvas");

    // UI Canvasが作られるまで待つ
    while (! (UnityEngine.SceneManagement.SceneManager.GetSceneByName("UICanvas").isLoaded)) {
      yield return null;
    }
    Debug.Log("UICanvas Loaded!!");

		// 「つづきから」でない場合は、初期データを作成して前回プレイのデータを削除する
    if(! GameManager.Instance.CONTINUE_MODE) {
      // On a new game, play data is reset here, before StartAfterInit reads any saved names.
      FlagManager.Instance.InitPlayData();
    }

    // 今プレイしているunityシーンの名前を保存
    SaveLoadManager.Instance.data.unitySceneName = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;

    GameObject kakudaiCanvas = GameObject.Find("KakudaiCanvas");
    Transform kakudaiPanel = kakudaiCanvas.transform.Find("Panel");
    // placeNamePanelText must be found before ChangePlace writes the place's display name into it.
    placeNamePanelText = GameObject.Find("PlaceNameText").GetComponent<Text>();

    // Releases the wait loop in StartAfterInit.
    completeInit = true;
	}

  void Start () {
    StartCoroutine("StartAfterInit");
  }

  /// <summary>
  /// In continue mode ChangePlace gets no name, so it uses the saved placeName, and the saved chat
  /// strings are replayed afterwards; a new game opens firstPlace at firstXpos with no scene name.
  /// A repeated run skips opening but still sets completeStart and calls CheckCompleteStart again.
  /// </summary>
  IEnumerator StartAfterInit () {

    Debug.Log("<color=blue> StartChangePlace  </color>");
    Debug.Log("<color=blue> firstPlace </color> : " + firstPlace);
    while (! (completeInit)) {
      yield return null;
    }

    // 複数回実行を防ぐ
    if(getStarted) {
    } else {
      getStarted = true;

      if(GameManager.Instance.CONTINUE_MODE) {
        Debug.Log("<color=blue> CONTINUE_MODE  </color>");
        PlaceManager.Instance.ChangePlace();
        ChatManager.Instance.ExecuteChatStringArray(SaveLoadManager.Instance.data.chatStrings);
      } else {
        Debug.Log("<color=blue> NOT CONTINUE_MODE </color>");
        PlaceManager.Instance.ChangePlace(firstPlace, null, firstXpos);
      }
    }

    completeStart = true;
    GameManager.Instance.CheckCompleteStart();
  }

  void Update () {
  }

  /// <summary>
  /// Starts StartAfterInit and returns the field as it is at that moment.
  /// </summary>
  LocalBase GetLocal () {
    StartCoroutine("StartAfterInit");
    return local;
  }

  /// <summary>
  /// プレイスのコンテンツの位置を変更する
  /// </summary>
  public void SetPlaceContentRectTransform (Vector2 pos) {
    placeContentRectTransform.anchoredPosition = pos;
  }

  /// <summary>
  /// RectTransform を 返す
  /// </summary>
  public RectTransform GetPlaceContentRectTransform () {
    return placeContentRectTransform;
  }

  /// <summary>
  /// プレイスの現在のxポジションを返す
  /// つづきからゲームを開始したとき、幅広もしくは幅狭のシーンだと、シーン移動時にセーブデータの値が反映されていないフレームがあるので、
  /// このメソッドで値を取得する。
  /// 普通にゲームをプレイしていたときは、「if(GameManager.Instance.CONTINUE_MODE)」の値がfalseなので、そのまま座標を返す。
  /// </summary>
  public float GetPlaceContentXpos () {
    // Save stores this value as posX, so in continue mode the saved value is written back
    // unchanged.
    return GameManager.Instance.CONTINUE_MODE ? SaveLoadManager.Instance.data.posX : placeContentRectTransform.anchoredPosition.x;
  }

  /// <summary>
  /// 矢印ボタンとスクロールビューのロック(解除を受け付けない)
  /// </summary>
  public void LockAreaByChat () {
    Debug.Log("LockAreaByChat");
    // Setting chatLock before LockArea means ordinary unlock requests are ignored until
    // UnlockAreaByChat.
    chatLock = true;
    LockArea();
  }

  public void LockAreaChange () {
    if(chatLock) {
      Debug.Log("チャットロックなのでreturn");
      return;
    }
    LockArea();
  }

  /// <summary>
  /// Click points are switched off on the Kakudai view when it is shown and on the current local
  /// otherwise; after that, scrolling stops, the arrows go off and the Kakudai close button is
  /// disabled.
  /// </summary>
  void LockArea () {
    Debug.Log("LockArea");
    areaLockFlg = true;
    if(KakudaiManager.Instance.show) {
      KakudaiManager.Instance.InactiveClickPoints();
    } else {
      Local.InactiveClickPoints();
    }
    placeView.scrollRect.horizontal = false;
    LockArrows();
    KakudaiManager.Instance.SetKakudaiCloseButtonOff();
  }

  /// <summary>
  /// Scrolling follows local.DONT_SCROLL; this reads the field directly, so it needs a local
  /// already assigned by ChangeLocal.
  /// </summary>
  public void CheckScrollForLocal () {
    Debug.Log("CheckScrollForLocal");
    if(! local.DONT_SCROLL) {
      placeView.scrollRect.horizontal = true;
    } else {
      placeView.scrollRect.horizontal = false;
    }
  }

  public void UnlockAreaByChat () {
    Debug.Log(String.Empty);
    Debug.Log("<color=red> UnlockAreaByChat  </color>");
    chatLock = false;
    UnlockArea();
  }

  public void UnlockAreaChange () {
    if(chatLock) {
      return;
    }
    UnlockArea();
  }

  /// <summary>
  /// Click points are re-synced on both the local and the Kakudai view. Scrolling returns only for
  /// locals that allow it, and arrows are recomputed by CheckArrowsVisible, which may still hide
  /// some.
  /// </summary>
  void UnlockArea () {
    areaLockFlg = false;
    Local.SyncActiveClickPoints();
    KakudaiManager.Instance.SyncActiveClickPoints();
    if(! local.DONT_SCROLL) {
      placeView.scrollRect.horizontal = true;
    }
    UnlockArrows();
    KakudaiManager.Instance.SetKakudaiCloseButtonOn();
  }

  /// <summary>
  /// Move矢印のターゲットと座標を初期化する
  /// ターゲットが設定されていることで、ボタン押下時に「自分がここにすでにいる」と判定する値が勝手に入っているので、その解消用。
  /// ChageLocal()から呼び出される。
  /// </summary>
  public void InitArrows () {
    LeftArrow.InitArrow();
    RightArrow.InitArrow();
    ReturnArrow.InitArrow();
  }

  /// <summary>
  /// A null name continues from the saved placeName, and a given name is saved. The place must be a
  /// child of disablePlaceCanvas and its placeKey must resolve in MessageManager; the name label is
  /// updated after OnView.
  /// </summary>
  public void ChangePlace (string placeName = null, string sceneName = null, float xpos = 0) {
    Debug.Log("<color=blue> ChangePlace </color> name :" + placeName );
    if(placeName == null) {
      placeName = SaveLoadManager.Instance.data.placeName;
    } else {
      SaveLoadManager.Instance.data.placeName = placeName;
    }

    Transform tmpPlace = disablePlaceCanvas.transform.Find(placeName);
    place = tmpPlace.GetComponent<PlaceBase>();

    MessageInfo mi = MessageManager.Instance.GetInfo(place.placeKey);
    String placeDispName = mi.message;

    place.OnView(sceneName, xpos);
    placeNamePanelText.text = placeDispName;
  }

  Transform tmpScene;

  public void ChangeScene (string sceneName = null, string localName = null, float xpos = 0) {
    Debug.Log("____________ChangeScene() >" + sceneName );
    if(sceneName == null) {
      sceneName = SaveLoadManager.Instance.data.sceneName;
    } else {
      SaveLoadManager.Instance.data.sceneName = sceneName;
    }

    if(scene) {
      // The outgoing scene's transform is kept in tmpScene so ChangeLocal, when called with
      // callByScene, can return the old local to the scene it came from.
      tmpScene = scene.transform;
    }

    // Requires place to be set by ChangePlace first.
    Transform nextScene = place.transform.Find(sceneName);
    scene = nextScene.GetComponent<SceneBase>();
    scene.OnView(localName, xpos);
  }

  public void ChangeLocal (string name = null, float xpos = 0, bool callByScene = false) {
    Debug.Log("__________ChangeLocal()  name >>>" + name + " xpos > " + xpos + " callByScene >> " + callByScene);
    InitArrows();

    CheatEyeManager.Instance.CHEAT_EYE = false;

    CheatEyeManager.Instance.CheckButtonInteractable();

    if(local) {
      local.SetActiveFalseParticles();
    }

    if(name == null) {
      name = SaveLoadManager.Instance.data.localName;
      // With no name the saved posX is restored; otherwise the given xpos is used, for example 320
      // from SetRightArrow's default.
      placeContentRectTransform.anchoredPosition = new Vector2(SaveLoadManager.Instance.data.posX, 0);
    } else {
      SaveLoadManager.Instance.data.localName = name;
      placeContentRectTransform.anchoredPosition = new Vector2(xpos, 0);
    }
    placeView.StopMovement();
    // The outgoing local is moved out of placeContentTransform back under a scene, so a later Find
    // by name can reach it again; after a scene change, tmpScene is the scene it came from.
    if(local) {
      if(callByScene) {
        if(tmpScene) {
          local.transform.SetParent(tmpScene, false);
        } else {
          local.transform.SetParent(scene.transform, false);
        }
      } else {
        local.transform.SetParent(scene.transform, false);
      }
    }

    Transform tmpLocal = scene.transform.Find(name);
    local = tmpLocal.GetComponent<LocalBase>();
    
    // The new local is found under the current scene, moved into the scroll content and anchored
    // at 0,0.
    tmpLocal.SetParent(placeContentTransform, false);

    RectTransform rt = tmpLocal.GetComponent<RectTransform>();
    rt.anchoredPosition = new Vector2(0, 0);

    CheckScrollForLocal();

    local.LocalInit();

    // The only-once check is skipped while a transition is running; LocalOnViewOnlyOnceCheck can
    // run it later.
    if (TransitionManager.Instance.doing) {
    } else {
      local.OnViewOnlyOnceCheck();
    }

    // A saved Kakudai entry with a non-empty id reopens that view after the local is shown.
    if(SaveLoadManager.Instance.data.kakudaiInfo != null) {
      if(! String.IsNullOrEmpty(SaveLoadManager.Instance.data.kakudaiInfo.id)) {
        KakudaiManager.Instance.ShowKakudaiView(SaveLoadManager.Instance.data.kakudaiInfo);
      }
    }
  }

  public void LocalInit () {
    if(local) {
      local.LocalInit();
    }
  }

  public void LocalOnViewOnlyOnceCheck () {
    if(local) {
      local.OnViewOnlyOnceCheck();
    }
  }

  /// <summary>
  /// Packs the move target into a Hashtable read by ChangeAreaAction; the default xpos is 320 here,
  /// -320 for the left arrow and 0 for the return arrow.
  /// </summary>
  public void SetRightArrow (Util.ChangeAreaType target, string place = null, string scene = null, string local = null,float xpos = 320) {
    Hashtable args = new Hashtable();
    args.Add("type", target);
    args.Add("place", place);
    args.Add("scene", scene);
    args.Add("local", local);
    args.Add("xPos", xpos);

    rightArrow.SetState(new ChangeAreaAction(args));
  }

  public void SetLeftArrow (Util.ChangeAreaType target, string place = null, string scene = null, string local = null, float xpos = -320) {
    Hashtable args = new Hashtable();
    args.Add("type", target);
    args.Add("place", place);
    args.Add("scene", scene);
    args.Add("local", local);
    args.Add("xPos", xpos);

    LeftArrow.SetState(new ChangeAreaAction(args));
  }

  public void SetReturnArrow (Util.ChangeAreaType target, string place = null, string scene = null, string local = null, float xpos = 0) {
    Hashtable args = new Hashtable();
    args.Add("type", target);
    args.Add("place", place);
    args.Add("scene", scene);
    args.Add("local", local);
    args.Add("xPos", xpos);

    returnArrow.SetState(new ChangeAreaAction(args));
  }

  /// <summary>
  /// Returns without change while the Kakudai view is shown or a chat runs. Otherwise, with
  /// scrolling allowed, a content x of 310 shows the left arrow, -310 shows the right one, and any
  /// x from -300 to 300 hides both.
  /// </summary>
  public void CheckArrowsVisible () {
    if(KakudaiManager.Instance.show) {
      return;
    }

    if(ChatManager.Instance.chatNow) {
      return;
    }

    if(areaLockFlg) {
      LockArrows();
      return;
    }

    // 狭い場合に左右移動しないように設定している場合は、矢印の表示を切り替えない
    if(local.DONT_SCROLL) {
      LeftArrow.ShowArrow();
      RightArrow.ShowArrow();
    } else {
      if(placeContentRectTransform.anchoredPosition.x > 300) {
        LeftArrow.ShowArrow();
      } else {
        LeftArrow.HideArrow();
      }

      if(placeContentRectTransform.anchoredPosition.x < -300) {
        RightArrow.ShowArrow();
      } else {
        RightArrow.HideArrow();
      }
    }

    ReturnArrow.ShowArrow();
  }

  public void OnlyReturnArrowsVisible () {
    LeftArrow.HideArrow();
    RightArrow.HideArrow();
    ReturnArrow.ShowArrow();
  }

  public void LockArrows () {
    // Deactivates the arrow objects directly instead of calling HideArrow.
    LeftArrow.arrow.SetActive(false);
    RightArrow.arrow.SetActive(false);
    returnArrow.arrow.SetActive(false);
  }

  public void UnlockArrows () {
    CheckArrowsVisible();
  }

  public Transform GetTachieInCurrentLocal (string name) {
    // Transform.Find returns null when the current local has no child with this name.
    return local.transform.Find(name);
  }

  public void CheckCheatEye () {
    if(local) {
      local.CheckClickPointAlpha();
    }
  }

  /// <summary>
  /// The area is locked unless a chat lock already holds it. iTween then counts from 10 to 0 over
  /// the given seconds, and only its completion matters: it calls UnlockAreaChange, which still
  /// does nothing under a chat lock.
  /// </summary>
  public void AreaLockTime (float time) {
    LockAreaChange();

		iTween.ValueTo(gameObject,
                   iTween.Hash(
                     "from", 10,
                     "to"  , 0,
                     "easeType", "linear",
                     "time", time,
                     "onupdatetarget", gameObject,
                     "onupdate", "OnUpdateAreaLockTime",
                     "oncomplete", "OnCompleteAreaLockTime"
                   )
                  );
  }

  public void OnUpdateAreaLockTime () {}

  public void OnCompleteAreaLockTime () {
    UnlockAreaChange();
  }

}
