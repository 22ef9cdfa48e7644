using System.Runtime;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Text controll manager.
/// 文章を管理するクラス
/// </summary>
public class TextControllManager : SingletonMonoBehaviour<TextControllManager>
{
    private Text _uiText;

    /// <summary>
    /// 経過時間
    /// </summary>
    private float timer;

    /// <summary>
    /// 表示された文字数
    /// </summary>
    private int displayCharacterCount;

    /// <summary>
    /// The current text.
    /// 表示しているテキスト
    /// </summary>
    private string currentText = string.Empty;

    /// <summary>
    /// 1行が完了したかを判定する
    /// </summary>
    public bool IsLineComplete = false;

    /// <summary>
    /// Canvas の Text を検索し、準備が完了したかを判定する
    /// </summary>
    public bool IsInitComplete = false;

    /// <summary>
    /// The intervalfor character display.
    /// </summary>
    [SerializeField , Range( 0.001f , 0.3f ) ] // 1 文字表示する間隔を 0.001 ( 表示が早い ) ～ 0.3 ( 表示が遅い ) の間でいじる
    private float intervalForCharacterDisplay = 0.1f;

    /// <summary>
    /// Awake this instance.
    /// </summary>
    void Awake()
    {
        if(this != SingletonMonoBehaviour<TextControllManager>.Instance)
        {
            Destroy( this );
            return;
        }
    }

    void Start()
    {
        StartCoroutine( "StartAfterInit" );
    }

    /// <summary>
    /// MainText lives in NovelCanvas; IsInitComplete tells ScenarioManager that _uiText is set.
    /// </summary>
    IEnumerator StartAfterInit()
    {
        while (!SceneManager.GetSceneByName ("NovelCanvas").isLoaded)
            yield return null;

        var obj = GameObject.Find ("MainText");

        this._uiText = obj.GetComponent<Text>();

        IsInitComplete = true;
    }

    /// <summary>
    /// テキストのクリア
    /// </summary>
    public void ClearText()
    {
        this._uiText.text = string.Empty;
    }

    /// <summary>
    /// テキストを非表示にする
    /// </summary>
    public void UnvisibleText()
    {
        Debug.Log ("UnvisibleText");

        // Deactivating only hides the object; the text and typing state stay as they are.
        this._uiText.gameObject.SetActive( false );
    }

    /// <summary>
    /// テキストを表示する
    /// </summary>
    public void VisibleText()
    {
        Debug.Log ("VisibleText");

        this._uiText.gameObject.SetActive(true);
    }

    /// <summary>
    /// Forces the complete display text.
    /// </summary>
    public void ForceCompleteDisplayText()
    {
        // Setting the flag stops Update typing, so the full text set here stays on screen.
        this.IsLineComplete = true;
        this._uiText.text = this.currentText;
    }

    /// <summary>
    /// 文章を進行する
    /// </summary>
    /// <param name="text">Text.</param>
    public void SetNextLine(string text)
    {

        // The first line has no earlier text, so nothing is logged; each later entry is followed
        // by a blank line.
        if (!string.IsNullOrEmpty(this.currentText))
        {
            // 現在表示している文章をバックログに足して、次の文章に進める
            SingletonMonoBehaviour<BackLogManager>.Instance.AppendBackLog(this.currentText + "\n\n");
        }

        // Resets typing; the next Update starts again from zero letters.
        this.currentText = text;
        this.displayCharacterCount = 0;
        this.IsLineComplete = false;
    }

    /// <summary>
    /// Update this instance.
    /// </summary>
    void Update()
    {
        // While waiting or in the backlog, typing pauses and the timer does not advance.
        if( ScenarioManager.Instance.m_waitFlg )
        {
            return;
        }

        if (BackLogManager.Instance.backlogMode)
        {
            return;
        }

        // 一行分の表示がおわったら何もしない
        if (this.IsLineComplete )
        {
            return;
        }

        // カウンター結果が設定した間隔より大きな場合
        this.timer += Time.deltaTime;

        // Any time past the interval is dropped by the reset; at 0.1 s a 12-letter line needs 13
        // ticks, about 1.3 s, before it is complete.
        if (this.timer > this.intervalForCharacterDisplay)
        {
            // 経過時間リセット
            this.timer = 0;

            // 表示した文字数インクリメント
            this.displayCharacterCount++;

            // Completion comes one tick after the last letter, so the full line shows for one
            // interval before taps can advance it.
            if ( displayCharacterCount > currentText.Length ) {

                // 文章を過ぎてしまったら完了
                this.IsLineComplete = true;
            }
            else
            {
                // uiTextに表示文字列を設定します。
                this._uiText.text = this.currentText.Substring( 0 , displayCharacterCount );
            }
        }
    }
}
