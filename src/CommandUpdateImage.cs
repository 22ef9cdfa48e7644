using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Command update image.
/// img コマンド
/// </summary>
public class CommandUpdateImage : ICommand , IPreCommand
{
    /// <summary>
    /// 文字列 img で発動するコマンド解析とその実行
    /// </summary>
    /// <value>The tag.</value>
    public string Tag
    {
        get {
            return "img";
        }
    }

    /// <summary>
    /// Precommand の実装
    /// </summary>
    /// <param name="command">Command.</param>
    public void PreCommand(Dictionary<string,string> command)
    {
        Debug.Log ( "PreCommand" );

        // image に設定された名前のテクスチャをプリロードする
        string image = command ["image"];

        // Runs while the previous line is still on screen, so Command later finds this texture by
        // name in the cache.
        SingletonMonoBehaviour<TextureResourceManager>.Instance.Load( image );
    }

    /// <summary>
    /// コマンド解析とその実行
    /// </summary>
    /// <param name="command">Command.</param>
    public void Command(Dictionary<string,string> command)
    {
        // All three keys are required; the indexer throws if one is missing.
        string imageName = command [ "image" ];
        
        string objectName = command[ "name" ];

        string timeString = command [ "time" ];

        // Layer タグ付きの GameObject を取ってくる
        GameObject [] layers = GameObject.FindGameObjectsWithTag ( "Layer" );

        // Layer タグ付きの GameObject のうち、指定された名前の GameObject を検索する
        GameObject layer = Array.Find ( layers , item => item.name == objectName );

        // インデックスを 2 に移動させる(描画順の操作)
        layer.transform.SetSiblingIndex( 2 );
        
        // 第一引数に Texture 、第二引数にフェード時間を与えて Layer のテクスチャを上書きする
        layer.GetComponent<Layer>().UpdateTexture
                ( SingletonMonoBehaviour<TextureResourceManager>.Instance.Load ( imageName ),
                 float.Parse(timeString, System.Globalization.CultureInfo.InvariantCulture) );
    }
}
