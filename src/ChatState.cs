/*
 * Holds the state of one chat: a flag key built from an owner object and a name, the lines
 * received, a line counter, whether this is the final chat, and an optional scroll target X. The
 * constructor registers the key and its completion callback with ChatManager, so creating an
 * instance has that side effect.
 */
using UnityEngine;
using System;


/// <summary>
/// チャットステート
/// 各チャットで会話を成功させたら相応のフラグを立てなきゃいけないので作った
/// </summary>
[System.Serializable]
public class ChatState
{
    /// <summary>
    /// キー
    /// </summary>
    private string  _key;

    /// <summary>
    /// キャラからもらったせりふ
    /// </summary>
    private string[]  _com;

    /// <summary>
    /// セリフカウンター
    /// </summary>
    private int     _counter;

    /// <summary>
    /// 最後の会話か
    /// </summary>
    private bool    _lastChat;

    /// <summary>
    /// スクロールのゴールとなるX座標
    /// </summary>
    private float  _aimPosX;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="key">Key.</param>
    /// <param name="func">チャットが終わったタイミングの処理.</param>
    public ChatState (object obj , string key , Action func = null , MonoBehaviour aim = null , bool last = false)
    {
        _key        = Utils.CreateFlagKey (obj, key );
        _counter    = 0;
        _lastChat   = last;
        _aimPosX = float.MaxValue;
        // Without an aim object the target stays float.MaxValue; with one it is the aim's anchored
        // X, which needs the aim to carry a RectTransform.
        if (aim != null)
        {
            RectTransform tmpRt = aim.gameObject.GetComponent<RectTransform>();
            _aimPosX = tmpRt.anchoredPosition.x;
        }

        // AddChatFuncを呼んでフラグを登録する
        ChatManager.Instance.AddChatFunc (_key,func);
    }


    /// <summary>
    /// The key is read-only because ChatManager registered it in the constructor, and a changed key
    /// would no longer match that registration.
    /// </summary>
    public string key
    {
        // これはgetterだけ定義しておいて、絶対に上書きはしないことにする。
        get{ return _key; }
    }

    public string[] com
    {
        get{ return _com; }
        set{ _com=value;  }
    }

    public int counter
    {
        get{ return _counter; }
        set{ _counter=value;  }
    }

    public bool lastChat
    {
        get { return _lastChat; }
    }
    
    public float aimPosX
    {
        get { return _aimPosX; }
    }
}
