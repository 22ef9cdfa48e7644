using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Texture resource manager.
/// キャラクタの立ち絵とかのテクスチャリソースを管理する
/// </summary>
public class TextureResourceManager : SingletonMonoBehaviour<TextureResourceManager>
{
    /// <summary>
    /// テクスチャの最大個数
    /// </summary>
    public int Max = 5;

    /// <summary>
    /// The m_texture list.
    /// 立ち絵のテクスチャ( Texture2D ) を入れておく配列
    /// </summary>
    private List<Texture2D> m_textureList = new List<Texture2D>();

    /// <summary>
    /// 別の立ち絵が下がってしまうとメモリ上から解放されてしまうので
    /// 下げないようにするための処理
    /// </summary>
    /// <param name="textureName">Texture name.</param>
    public void Mark( string textureName )
    {
        // Looked up by name; a name not in the list changes nothing.
        Texture2D texture = m_textureList.Find( item => item.name == textureName );

        if( texture != null )
        {
            m_textureList.Remove( texture );
            m_textureList.Add( texture );
        }
    }

    /// <summary>
    /// Load the specified textureName.
    /// </summary>
    /// <param name="textureName">Texture name.</param>
    public Texture Load( string textureName )
    {
        Debug.Log ( "Load >> " + textureName );

        // textureName が同じテクスチャを探す
        Texture2D texture = m_textureList.Find( item => item.name == textureName );

        Debug.Log ( "Load " + texture );

        if( texture == null )
        {
            // 見つからなかった場合
            // キャッシュ配列の中身を最初のやつと入れ替える
            texture = m_textureList[ 0 ];

            // textureName の名前を持つテクスチャを Resources から読み込んで m_texture に放り込む
            texture = Resources.Load( "NovelImage/" + textureName ) as Texture2D;

            if( texture == null )
            {
                return null;
            }

            // The oldest entry makes room, so the list keeps Max textures.
            m_textureList.RemoveAt( 0 );

            // Renamed so later Find calls match the name scenario commands use.
            texture.name = textureName;
        }

        // 入れ替えたら、すぐに下げる( 下げるというかリストの最後尾に詰める )

        m_textureList.Remove( texture );
        
        // The list is ordered from least to most recently used; each Load moves its texture to the
        // end.
        m_textureList.Add( texture );

        return texture;
    }

    /// <summary>
    /// Awake this instance.
    /// </summary>
    void Awake()
    {
        if ( this != SingletonMonoBehaviour<TextureResourceManager>.Instance )
        {
            Destroy( this );
            return;
        }
    }

    /// <summary>
    /// Raises the enable event.
    /// 初回起動時に実行
    /// </summary>
    void OnEnable()
    {
        // 最大数の数だけテクスチャ用のインスタンスを作る
        for ( int i = m_textureList.Count ; i < Max ; i++ )
        {
            // A 1x1 RGBA32 placeholder without mipmaps; Apply(false, true) uploads it and drops
            // the CPU copy, so it is no longer readable.
            Texture2D tmpTexture = new Texture2D ( 1 , 1 , TextureFormat.RGBA32 , false );

            tmpTexture.Apply ( false, true );

            // Fills the list up to Max, so a later enable adds nothing.
            m_textureList.Add( tmpTexture );
        }
    }

    /// <summary>
    /// Raises the disable event.
    /// </summary>
    void OnDisable()
    {
    }
}
