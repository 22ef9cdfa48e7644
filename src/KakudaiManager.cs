 /*
  * Shows a zoomed close-up of an item or member, and a separate speech panel, on one shared canvas
  * whose sorting layer is switched between "Kakudai" and "Unvisible". Each close-up canvas is kept
  * as a child of a scene object named DisableKakudaiCanvas. It is moved under kakudaiContent when
  * shown, and moved back when another one is shown or the view closes. Opening the close-up hides
  * the speech panel, and opening the panel first closes the close-up. While PlaceManager's
  * areaLockFlg is set, showing, unforced closing and toggling the panel are refused with a system
  * chat message. The save data's kakudaiInfo is set on show and cleared on close.
  */
 using Lanvavan;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class KakudaiManager : SingletonMonoBehaviour<KakudaiManager> {
    [SerializeField]
    GameObject kakudaiViewGObj;
    [SerializeField]
    KakudaiView kakudaiView;
    [SerializeField]
    Text nameText;
    [SerializeField]
    GameObject kakudaiContent;
    [SerializeField]
    Transform backGround;
    [SerializeField]
    Canvas kakudaiCanvas;
    [SerializeField]
    GameObject kakudaiCloseButton;
    [SerializeField]
    Transform kakudaiCanvas_Panel;
    [SerializeField]
    GameObject hatugenPanel;
    
    /// <summary>
    /// Panel child of DisableKakudaiCanvas; the view object is parked here while closed and moved
    /// under kakudaiCanvas_Panel while open.
    /// </summary>
    Transform disableKakudaiCanvas_Panel;
    
    // in: show,tutorial
    [HideInInspector] public string usingID;
    /// <summary>
    /// True while the close-up is open; it lets EnableGesture run only on the first show and picks
    /// which branch SyncShow takes.
    /// </summary>
    [HideInInspector] public bool show;
    [HideInInspector] public bool tutorialMode;
   
    // out:
    Transform disableKakudaiCanvas;//disable状態で格納しています
    /// <summary>
    /// The content canvas now under kakudaiContent, or null when none is out; it must go back to
    /// disableKakudaiCanvas before another one is taken out.
    /// </summary>
    [HideInInspector] public Transform tmpKakudai;//一時的に格納しておくKakudai

    // Use this for initialization
    void Awake () {
        // Only the registered singleton survives; Destroy(this) removes just this duplicate
        // component, and the early return keeps it from running Init.
        if (this != SingletonMonoBehaviour<KakudaiManager>.Instance)
        {
            Destroy(this);
            return;
        }

        Init();
    }

    void Init()
    {
        // GameObject.Find matches only active objects by name; if none is found, the .transform
        // access throws, so an active DisableKakudaiCanvas must exist when Awake runs.
        disableKakudaiCanvas = GameObject.Find("DisableKakudaiCanvas").transform;
        disableKakudaiCanvas_Panel = disableKakudaiCanvas.transform.Find("Panel");
        hatugenPanel.SetActive(false);
    }
    
    void Start () {

	}

    // こちらで強制的に閉じ搭載されているボタンを非表示の設定にしています
    public void SetKakudaiCloseButtonOff()
    {
        kakudaiCloseButton.SetActive(false);
    }

    public void SetKakudaiCloseButtonOn()
    {
        kakudaiCloseButton.SetActive(true);
    }

    /// <summary>
    /// info.canvas names the child of disableKakudaiCanvas to show, while info.id and info.name
    /// fill usingID and the title text.
    /// </summary>
    public void ShowKakudaiView(SimpleInfo info)
    {
        Debug.Log("ShowKakudaiView");
        if (FindObjectOfType<TutorialManager>())
        {
            SingletonMonoBehaviour<TutorialManager>.Instance.ItemIconLongPressTutorialOff();
        }
        
        // 部屋のエリアロックフラグが背景隠し状態になっていたら拡大は出せない
        if (SingletonMonoBehaviour<PlaceManager>.Instance.areaLockFlg)
        {
            SingletonMonoBehaviour<ChatManager>.Instance.ExecuteChatString("sys:" + SingletonMonoBehaviour<SystemMessageManager>.Instance.GetMessageByKey("CANNOT_DO_THAT"));
            return;
        }
        // This sets the sorting layer to Unvisible, so the Kakudai layer has to be set later in
        // this method, after this call.
        CloseHatugenPanel();  // 発言パネルは非表示に
        kakudaiViewGObj.transform.SetParent(kakudaiCanvas_Panel);
        kakudaiView.ResetPosition();
        
        usingID = info.id;
        nameText.text = info.name;

        if (!show)
        {
            kakudaiView.EnableGesture();
            show = true;
        }
        // tmpがあればtmpをdisableKakudaiCanvasの子に追加しておく
        if (tmpKakudai)
        {
            // Parking the previous canvas before the Find below also lets the same canvas be
            // reopened, since Transform.Find with a plain name looks only at direct children.
            tmpKakudai.SetParent(disableKakudaiCanvas, false);
            tmpKakudai = null;
        }
       
        // アイテム選択中の場合選択解除する
        if (SingletonMonoBehaviour<ItemManager>.Instance.selectedInfo != null)
        {
            // Only deselects when the selected entry is the one being opened; any other selection
            // stays.
            if (SingletonMonoBehaviour<ItemManager>.Instance.selectedInfo.id == info.id)
            {
                SingletonMonoBehaviour<ItemManager>.Instance.UnSelect();
            }
        }
        // 人間選択中の場合選択解除する
        if (SingletonMonoBehaviour<MemberManager>.Instance.selectedInfo != null)
        {
            if (SingletonMonoBehaviour<MemberManager>.Instance.selectedInfo.id == info.id)
            {
                SingletonMonoBehaviour<MemberManager>.Instance.UnSelect();
            }
        }
        
        //　タッチできないように奥に移動しておく
        backGround.SetAsLastSibling();
        // If no child carries the name in info.canvas, Find returns null and the SetParent call
        // below throws.
        Transform targetKakudai = disableKakudaiCanvas.transform.Find(info.canvas);
        //　kakudaiContentの子にする
        targetKakudai.SetParent(kakudaiContent.transform,false);

        RectTransform kakudaiRectTransform = targetKakudai.GetComponent<RectTransform>();
        // worldPositionStays false keeps the canvas's local layout, and only its anchored position
        // is reset so it sits centred in kakudaiContent.
        kakudaiRectTransform.anchoredPosition = new Vector2(0,0);
        
        targetKakudai.SetAsLastSibling();
        
        // キャンバスを表示
        tmpKakudai = targetKakudai;
        SingletonMonoBehaviour<PlaceManager>.Instance.Local.SetActiveFalseParticles();//とりあえずパーティクルは消しておく。
        SingletonMonoBehaviour<MessageManager>.Instance.HideMessage();
        kakudaiCanvas.sortingLayerName = "Kakudai";
        // CloseKakudaiView sets this back to null, so it is non-null only while a close-up is
        // open.
        SingletonMonoBehaviour<SaveLoadManager>.Instance.data.kakudaiInfo = info;

        //一回かしか見ないアイテムのフラグチェック
        var kb = targetKakudai.GetComponent<KakudaiBase>();
        kb.KakudaiInit();
        kb.OnViewOnlyOnceCheck();

    }

    public void CloseHatugenPanel()
    {
        Debug.Log("CloseHatugenPanel");
        hatugenPanel.SetActive(false);
        kakudaiCanvas.sortingLayerName = "Unvisible";
        SingletonMonoBehaviour<PlaceManager>.Instance.UnlockArrows();
    }
    
    /// <summary>
    /// Refreshes visuals after flags change: re-initializes the open canvas while shown; otherwise
    /// re-syncs the room through PlaceManager and hides the shared canvas.
    /// </summary>
    public void SyncShow()
    {
        if(show){
        if(tmpKakudai){
            KakudaiBase kb = tmpKakudai.GetComponent<KakudaiBase>();
            kb.KakudaiInit(); 
            kb.OnViewOnlyOnceCheck();
        }
            
        }
        else
        {
            //　RoomコンテナにもらってきたFLAGとLocalの持っているFLAGを同期させ
            //　またローカルのオブジェクトの位置などを同期させて見た目も同期させる
            SingletonMonoBehaviour<PlaceManager>.Instance.LocalInit();//画像の差し替えとかのみ
            SingletonMonoBehaviour<PlaceManager>.Instance.LocalOnViewOnlyOnceCheck();
            kakudaiCanvas.sortingLayerName = "Unvisible";
        }
    }

    /// <summary>
    /// force skips the area-lock refusal; callFromHatugen skips the first-close tutorial when
    /// ToggleShowAndHideHatugenPanel closes the view as a side step.
    /// </summary>
    public void CloseKakudaiView(bool force = false, bool callFromHatugen = false)
    {
        Debug.Log("CloseKakudaiView()");
        
        // 部屋のエリアロックフラグが背景隠し状態になっていたら拡大は閉じれない
        // （停電たすけてで背景を隠し演出をしている場合に拡大を閉じれない問題の対処）
        if (!force && SingletonMonoBehaviour<PlaceManager>.Instance.areaLockFlg)
        {
            SingletonMonoBehaviour<ChatManager>.Instance.ExecuteChatString(
                "sys:" + SingletonMonoBehaviour<SystemMessageManager>.Instance.GetMessageByKey("CANNOT_DO_THAT"));
            return;
        }
        
        kakudaiViewGObj.transform.SetParent(disableKakudaiCanvas_Panel);
        // tmpがあればtmpをdisableKakudaiCanvasの子に追加しておく
        if(tmpKakudai){
            tmpKakudai.SetParent(disableKakudaiCanvas, false);
            tmpKakudai = null;
        }

        usingID = "";
        kakudaiView.DisableGesture();
        // show must be false before SyncShow so that it takes the room-sync branch and sets the
        // Unvisible layer.
        show = false;
        
        SyncShow();
        
        SingletonMonoBehaviour<SaveLoadManager>.Instance.data.kakudaiInfo = null;
        SingletonMonoBehaviour<MessageManager>.Instance.HideMessage();

        // 拡大の初回チュートリアル
        if (!callFromHatugen)
        {
            // The flag is set before looking for a TutorialManager, so the tutorial is offered on
            // the first qualifying close only, even if no TutorialManager exists at that moment.
            if (!SingletonMonoBehaviour<FlagManager>.Instance.GetBigFlag("TUTORIAL_KIRIKAE_FIRST"))
            {
                SingletonMonoBehaviour<FlagManager>.Instance.SetBigFlag("TUTORIAL_KIRIKAE_FIRST",true);
                if (FindObjectOfType<TutorialManager>())
                {
                    SingletonMonoBehaviour<TutorialManager>.Instance.KirikaeTutorialOn();
                }
            }
        }
        
        kakudaiView.ResetPosition();
    }

    public void ToggleShowAndHideHatugenPanel()
    {
        // 部屋のエリアロックフラグが背景隠し状態になっていたら発言は使えない
        if (SingletonMonoBehaviour<PlaceManager>.Instance.areaLockFlg)
        {
            SingletonMonoBehaviour<ChatManager>.Instance.ExecuteChatString(
                "sys:" + SingletonMonoBehaviour<SystemMessageManager>.Instance.GetMessageByKey("CANNOT_HATUGEN"));
            return;
        }
            
        if (FindObjectOfType<Tutorial2Manager>())
        {
            SingletonMonoBehaviour<Tutorial2Manager>.Instance.HatugenTutorialOff();
        }
        
        if (hatugenPanel.activeSelf)
        {
            CloseHatugenPanel();
        }
        else
        {
            // The area lock was already checked above, so this close is not refused; it leaves the
            // Unvisible layer, which the lines below overwrite with Kakudai.
            CloseKakudaiView(false,true);
            hatugenPanel.SetActive(true);
            kakudaiCanvas.sortingLayerName = "Kakudai";
            SingletonMonoBehaviour<PlaceManager>.Instance.LockArrows();
        }
    }

    public void CheckCheatEye()
    {
        // Forwards to the open canvas only; after CloseKakudaiView tmpKakudai is null and these
        // three forwarders do nothing.
        if (tmpKakudai)
        {
            KakudaiBase kb = tmpKakudai.GetComponent<KakudaiBase>();
            kb.CheckClickPointAlpha();
        }
    }

    public void InactiveClickPoints()
    {
        if (tmpKakudai)
        {
            KakudaiBase kb = tmpKakudai.GetComponent<KakudaiBase>();
            kb.InactiveClickPoints();
        }
    }

    public void SyncActiveClickPoints()
    {
        if (tmpKakudai)
        {
            KakudaiBase kb = tmpKakudai.GetComponent<KakudaiBase>();
            kb.SyncActiveClickPoints();
        }
    }
}
