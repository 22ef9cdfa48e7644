/*
 * A yes/no dialog with no saved flags: SetTitle fills the title by key from SystemMessageManager
 * and the buttons with the shared yes and no texts, stores the yes callback and rewires both
 * buttons. Yes hides the dialog and then runs the callback; no only hides it.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class DialogWithoutKey : MonoBehaviour
{

    [SerializeField]
    private Text titleText;
    [SerializeField]
    private Text yesText;
    [SerializeField]
    private Text noText;

    private Action yesFunc;

    public Button yesButton;
    public Button noButton;

    // Use this for initialization
    void Start()
    {
    }
    public void OnClickYes()
    {
        VisibleOff();
        yesFunc();
    }

    public void OnClickNo()
    {
        VisibleOff();
    }

    public void SetTitle(string key, Action callback)
    {

        var messageInfo = SingletonMonoBehaviour<SystemMessageManager>.Instance.GetInfo(key);
        var yinfo = SingletonMonoBehaviour<SystemMessageManager>.Instance.GetInfo("DIALOG_YES");
        var ninfo = SingletonMonoBehaviour<SystemMessageManager>.Instance.GetInfo("DIALOG_NO");

        titleText.text = messageInfo.message;
        yesText.text = yinfo.message;
        noText.text = ninfo.message;
        titleText.text = messageInfo.message;
        yesFunc = callback;


        // ボタンクリックにイベント登録
		yesButton.onClick.RemoveAllListeners();
		noButton.onClick.RemoveAllListeners();
		// The listeners were cleared just before, so calling SetTitle again replaces the handlers
		// instead of stacking them, and one click runs one callback.
		yesButton.onClick.AddListener(() => {
            OnClickYes();
        });
        noButton.onClick.AddListener(() => {
            OnClickNo();
        });

    }




    /// <summary>
    /// call by motion event
    /// </summary>
    public void VisibleOn()
    {
        gameObject.SetActive(true);
    }

    public void VisibleOff()
    {
        gameObject.SetActive(false);

    }
}
