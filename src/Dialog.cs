/*
 * A yes/no dialog whose open state, and whether it was answered yes, are kept as flags in
 * FlagManager so a continued game can restore it. SetKey sets it up: it builds both keys from the
 * owner and the object's name, fills the three texts from the message managers and stores the yes
 * callback. On a fresh game it then records whether the object is active, and it calls SyncVsible
 * to show or hide the dialog to match. VisibleOn places the panel and locks area changes;
 * VisibleOff unlocks them only when the visible flag was set, so each lock is paired with one
 * unlock.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class Dialog : MonoBehaviour
{

    [SerializeField]
    private Text titleText;
    [SerializeField]
    private Text yesText;
    [SerializeField]
    private Text noText;


    private Action yesFunc;

    protected string keyVisible;
    protected string keyDone;
    // Use this for initialization
    void Start()
    {
    }
    public void OnClickYes()
    {
        //　次回から表示しない
        SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag(keyDone, true);
        // Hiding before the callback means the callback runs with the dialog already closed and
        // its area lock released.
        VisibleOff();
        yesFunc();
    }

    public void OnClickNo()
    {
        VisibleOff();
    }

    public void SetKey(object obj, Action callback)
    {

        var baseKey = Utils.CreateFlagKey(obj, name);
        keyVisible = baseKey + "_Visible";
        keyDone = baseKey + "_Done";

        var minfo = SingletonMonoBehaviour<MessageManager>.Instance.GetInfo(baseKey);
        var yinfo = SingletonMonoBehaviour<SystemMessageManager>.Instance.GetInfo("DIALOG_YES");
        var ninfo = SingletonMonoBehaviour<SystemMessageManager>.Instance.GetInfo("DIALOG_NO");

        titleText.text = minfo.message;
        yesText.text = yinfo.message;
        noText.text = ninfo.message;

        yesFunc = callback;

        //　ゲームスタートする時にはFLAGを設定されます
        if (!SingletonMonoBehaviour<GameManager>.Instance.CONTINUE_MODE)
        {
            // In continue mode this step is skipped, and the visible flag saved with the game
            // decides what SyncVsible does.
            if (gameObject.activeSelf)
            {
                SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag(keyVisible, true);

            }
            else
            {
                SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag(keyVisible, false);
            }
        }
        SyncVsible();
    }
    private void OnEnable()
    {
        Debug.Log("OnEnable()");
    }

    /// <summary>
    /// call by motion event
    /// </summary>
    public void VisibleOn()
    {
        Debug.Log("VisibleOn keyVisible >>> " + keyVisible);
        // A dialog answered yes is not shown again while keyDone stays set.
        var doneFlag = SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag(keyDone);

        // クリアしたことが有ったら終了
        if (doneFlag) return;

        var rect = GetComponent<RectTransform>();

        // With the KakudaiManager panel shown the dialog sits at x = -320; otherwise it uses the
        // negated place content x, e.g. a content x of 640 gives -640. The y position is kept in
        // both cases.
        if (SingletonMonoBehaviour<KakudaiManager>.Instance.show)
        {
            rect.anchoredPosition = new Vector2(-320, rect.anchoredPosition.y);
        }
        else
        {
            var xpos = SingletonMonoBehaviour<PlaceManager>.Instance.GetPlaceContentXpos();

            rect.anchoredPosition = new Vector2(-xpos, rect.anchoredPosition.y);
        }

        SingletonMonoBehaviour<PlaceManager>.Instance.LockAreaChange();

        SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag(keyVisible, true);


        gameObject.SetActive(true);
    }

    public void VisibleOff()
    {
        Debug.Log("VisibleOff keyVisible >>> " + keyVisible);
        if (SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag(keyVisible))
        {
            SingletonMonoBehaviour<PlaceManager>.Instance.UnlockAreaChange();

        }

        SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag(keyVisible, false);
        gameObject.SetActive(false);

    }
    //　コンティニュー時に制御するためのもの
    public void SyncVsible()
    {

        Debug.Log("SelectPanel::SyncVsible >> key::" + keyVisible);
        if (keyVisible == null)
        {
            return;
        }


        if (SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag(keyVisible))
        {
            Debug.Log(" visible TRUE");
            VisibleOn();
        }
        else
        {

            Debug.Log(" visible FALSE");

            VisibleOff();
        }
    }

}
