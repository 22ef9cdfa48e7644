/*
 * Turns TouchScript gestures on the main text into novel controls: a tap finishes the line being
 * typed or advances the scenario, a downward flick opens the backlog, and a long press opens a
 * skip dialog. Start sets the dialog's callback and subscribes the three handlers, so the object
 * needs TapGesture, FlickGesture and LongPressGesture components and an assigned dialog. Taps and
 * flicks are ignored while the backlog is open or a wait command is running.
 */
using UnityEngine;

public class NovelInputGesture : MonoBehaviour
{
    [SerializeField]
    private DialogWithoutKey kaiwaSkipDialog = null;

    // Use this for initialization
    void Start ()
    {
        // Confirming the skip dialog calls SkipKaiwaFunc.
        kaiwaSkipDialog.SetTitle ("SKIP_NOVEL_DIALOG", SkipKaiwaFunc);

        // TapGesture
        GetComponent<TouchScript.Gestures.TapGesture>().Tapped += HandleTapped;

        // FlickGesture
        GetComponent<TouchScript.Gestures.FlickGesture>().Flicked += HandleFlicked;

        // LongPressedGesture
        GetComponent<TouchScript.Gestures.LongPressGesture>().LongPressed += HandleLongPressed;
    }

    /// <summary>
    /// 会話スキップ(シナリオの最後の行を実行する)
    /// </summary>
    void SkipKaiwaFunc ()
    {
        // Only the last scenario line's commands run, so every line in between is skipped.
        SingletonMonoBehaviour<ScenarioManager>.Instance.SkipNovel();
    }

    /// <summary>
    /// タップ時に呼ばれるメソッド
    /// </summary>
    /// <param name="sender">Sender.</param>
    /// <param name="e">E.</param>
    void HandleTapped (object sender, System.EventArgs e)
    {
        Debug.Log( "<color=red>⊂(´・ω・`)⊃ Tap!!</color>" );

        if( BackLogManager.Instance.backlogMode ) return;

        if( ScenarioManager.Instance.m_waitFlg ) return;

        // The first tap on a half-typed line only shows the whole line; a later tap asks for the
        // next line, and only while lines remain, e.g. with 10 lines and m_currentLine at 10 the
        // tap does nothing.
        if (SingletonMonoBehaviour<TextControllManager>.Instance.IsLineComplete)
        {
            if( ScenarioManager.Instance.m_currentLine < ScenarioManager.Instance.m_scenarios.Length )
            {
                SingletonMonoBehaviour<ScenarioManager>.Instance.RequestNextLine();
            }
        }
        else
        {
            SingletonMonoBehaviour<TextControllManager>.Instance.ForceCompleteDisplayText();
        }
    }

    /// <summary>
    /// フリック時に呼ばれるメソッド
    /// </summary>
    /// <param name="sender">Sender.</param>
    /// <param name="e">E.</param>
    void HandleFlicked( object sender , System.EventArgs e)
    {
        Debug.Log( "<color=blue>⊂(´・ω・`)⊃ Flick!</color>" );

        // sender が FlickGesture へのキャストに成功した場合 別の型の場合は null が返ることに注意
        var flick = sender as TouchScript.Gestures.FlickGesture;

        // flick の方向を受け取る
        var v = flick.ScreenFlickVector;
        
        if( BackLogManager.Instance.backlogMode ) {
            Debug.Log( "<color=blue>⊂(´・ω・`)⊃ backlogMode!</color>" );
            return;
        }

        if( ScenarioManager.Instance.m_waitFlg ) {
            Debug.Log( "<color=blue>⊂(´・ω・`)⊃ wait!</color>" );
            return;
        }

        // Screen y grows upward, so a negative y is a downward flick; an upward flick does
        // nothing.
        if( v.y < 0 )
        {
            BackLogManager.Instance.Show();
        }
    }

    /// <summary>
    /// ロングプレス時に呼ばれるメソッド
    /// </summary>
    /// <param name="sender">Sender.</param>
    /// <param name="e">E.</param>
    void HandleLongPressed( object sender , System.EventArgs e)
    {
        Debug.Log( "<color=blue>⊂(´・ω・`)⊃ HandleLongPress!</color>" );

        // The long press is not checked against backlog or wait state, so the skip dialog can open
        // at any time.
        kaiwaSkipDialog.VisibleOn();
    }
}
