using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Scenario manager.
/// シナリオとかその辺の処理のマネージャー
/// </summary>
public class ScenarioManager : SingletonMonoBehaviour<ScenarioManager>
{
    /// <summary>
    /// The name of the load file.
    /// </summary>
    public string LoadFileName;

    /// <summary>
    /// When true, the flag reset and the saved scene name below are both skipped.
    /// </summary>
    public bool openingNovel = false;

    /// <summary>
    /// The m_scenarios.
    /// </summary>
    [HideInInspector]
    public string[] m_scenarios;

    /// <summary>
    /// The m_current line.
    /// </summary>
    [HideInInspector]
    public int m_currentLine;

    /// <summary>
    /// 次の行のプリロードを済ませたかのフラグ
    /// </summary>
    [HideInInspector]
    public bool m_isCallPreload;

    /// <summary>
    /// The m_wait flg.
    /// wait 中に立つフラグ
    /// </summary>
    [HideInInspector]
    public bool m_waitFlg;

    /// <summary>
    /// フェードインフェードアウト用インスタンス
    /// </summary>
    public Fade fade = null;

    /// <summary>
    /// jumpScene で jump する先を控えておくフィールド
    /// </summary>
    string m_next;

    /// <summary>
    /// Awake this instance.
    /// </summary>
    void Awake()
    {
        // Only the instance the singleton base reports is kept; a duplicate removes this
        // component.
        if (this != SingletonMonoBehaviour<ScenarioManager>.Instance)
        {
            Destroy(this);
            return;
        }
    }

    /// <summary>
    /// Start this instance.
    /// </summary>
    void Start()
    {
        // Stops music from the previous scene before this scenario starts.
        SingletonMonoBehaviour<SoundManager>.Instance.StopBgm();
        
        SingletonMonoBehaviour<SceneOpeManager>.Instance.Hover("NovelCanvas");

        StartCoroutine("StartAfterInit");
    }

    /// <summary>
    /// Order: NovelCanvas loads, TextControllManager finds its Text, then the first line runs.
    /// </summary>
    IEnumerator StartAfterInit()
    {
        while (!SceneManager.GetSceneByName ("NovelCanvas").isLoaded)
            yield return null;

        // openScene が済んでいないとき 初期化を行う
        if (!openingNovel)
        {
            // FlagManager が見つければフラグの初期化
            FlagManager flagManager = (FlagManager)FindObjectOfType(typeof(FlagManager));
            // Play data is reset only if a FlagManager is present in the loaded scenes.
            if (flagManager)
            {
                SingletonMonoBehaviour<FlagManager>.Instance.InitPlayData();
            }

            // セーブデータが見つかったらシーンを保存
            SaveLoadManager saveLoadManager = (SaveLoadManager)FindObjectOfType(typeof(SaveLoadManager));
            if (saveLoadManager)
            {
                // Records this scene in the save data; a jump with clearUSN empties it again.
                SingletonMonoBehaviour<SaveLoadManager>.Instance.data.unitySceneName = SceneManager.GetActiveScene().name;
            }
        }

        StartCoroutine( "ExecuteAfterTextControllManagerInit" );
    }

    IEnumerator ExecuteAfterTextControllManagerInit()
    {
        // SetNextLine and the hide or show calls use the Text that this flag confirms was found.
        while (!SingletonMonoBehaviour<TextControllManager>.Instance.IsInitComplete)
            yield return null;

        // シナリオの読み込み
        UpdateLines(LoadFileName);
        RequestNextLine();
    }

    /// <summary>
    /// シーンジャンプ
    /// </summary>
    /// <param name="next">Next.</param>
    /// <param name="time">Time.</param>
    /// <param name="noFade">If set to <c>true</c> no fade.</param>
    public void JumpScene(string next, float time, bool noFade)
    {
        // Kept in a field because the fade-out callback takes no arguments.
        m_next = next;

        SingletonMonoBehaviour<TextControllManager>.Instance.UnvisibleText();

        if (noFade)
        {
            // フェードアウトしないで次の処理
            SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag("noFade", true);

            TmpFunctionForFadeOut();
        }
        else {
            // フェードアウト(フェード完了時にTmpFunctionForFadeOut)
            SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag("noFade", false);

            SingletonMonoBehaviour<TransitionManager>.Instance.FadeOut(time, TmpFunctionForFadeOut);
        }
    }

    /// <summary>
    /// jumpScene 専用メソッド
    /// </summary>
    public void TmpFunctionForFadeOut()
    {
        SingletonMonoBehaviour<GameManager>.Instance.NextScene(m_next);
    }

    /// <summary>
    /// Updates the lines.
    /// シナリオファイル全体を ScenarioManager の配列に保存する
    /// </summary>
    /// <param name="fileName">File name.</param>
    public void UpdateLines ( string fileName )
    {
        // No separator is added: with commonDataPath "/ja/" and fileName "op" the asset is
        // Resources/Data/ja/op.
        TextAsset t = Resources.Load<TextAsset> ("Data" + SingletonMonoBehaviour<SystemMessageManager>.Instance.commonDataPath + fileName);
        if ( t == null )
        {
            Debug.LogError ( "シナリオファイルが見つかりませんでした" );

            Debug.LogError ( "ScenarioManagerを無効化します" );

            enabled = false;

            return;
        }

        // @brで区切りながら
        m_scenarios = t.text.Split( new string[] { "@br" } , System.StringSplitOptions.None );

        // 配列の先頭から実行する
        m_currentLine = 0;

        // 使い終わったやつはアンロード
        Resources.UnloadAsset(t);
    }

    /// <summary>
    /// waitコマンド用
    /// </summary>
    /// <param name="time">Time.</param>
    public void Wait( float time )
    {
        // Set before the coroutine starts, so input is blocked in this same frame.
        m_waitFlg = true;

        StartCoroutine (CoWait (time));
    }

    IEnumerator CoWait(float time)
    {
        yield return new WaitForSeconds (time);

        SingletonMonoBehaviour<CommandController>.Instance.TextProcess();

        // Cleared only after TextProcess returns, so input stays blocked while it runs.
        m_waitFlg = false;
    }

    /// <summary>
    /// 次の文章を要求する
    /// </summary>
    public void RequestNextLine()
    {

        // m_currentLine が指す箇所から順番に読んでいく
        string line = m_scenarios[ m_currentLine ];

        // コマンドがあったら実行する
        SingletonMonoBehaviour<CommandController>.Instance.CommandProcess( line );

        // 行を進める
        m_currentLine++;

        // プリロード済みフラグをおろす
        m_isCallPreload = false;
    }

    /// <summary>
    /// Update this instance.
    /// </summary>
    void Update()
    {
        // Runs the next line's precommands once per line: after line 3 runs, m_currentLine is 4,
        // and line 4 is preloaded as soon as typing ends.
        if (SingletonMonoBehaviour<TextControllManager>.Instance.IsLineComplete
            && m_currentLine < m_scenarios.Length && !m_isCallPreload )
        {
            SingletonMonoBehaviour<CommandController>.Instance.PreCommandProcess( m_scenarios[ m_currentLine ] );

            m_isCallPreload = true;
        }
    }

    public void SkipNovel ()
    {
        // Runs only the last entry and leaves m_currentLine as it is; a file ending in "@br" makes
        // that entry "".
        string line = m_scenarios [m_scenarios.Length - 1];

        // コマンドがあったら実行する
        SingletonMonoBehaviour<CommandController>.Instance.CommandProcess( line );
    }
}
