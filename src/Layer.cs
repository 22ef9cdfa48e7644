/*
 * Displays one character or background image on a RawImage and fades it in. Awake tags the object
 * "Layer" so image commands can find it by tag, and hides the image until a texture arrives.
 * UpdateTexture either clears and hides the image for a null texture, or shows the new texture,
 * marks it as recently used in TextureResourceManager and starts an iTween fade. During the fade
 * the main text is hidden and cleared. iTween calls SetValue with the rising alpha and then
 * OnCompleteFadeIn, which shows the text again.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Layer.
/// 立ち絵、背景用 RawImage でテクスチャを描くためのクラス
/// </summary>
public class Layer : MonoBehaviour
{
    /// <summary>
    /// 描画用 RawImage
    /// </summary>
    RawImage m_rawImage;

    void Awake()
    {
        // RawImage をゲットする
        m_rawImage = GetComponent<RawImage>();

        // "Layer" タグを設定
        this.gameObject.tag = "Layer";

        // Starting disabled keeps a RawImage with no texture from drawing a plain white rectangle
        // before the first image.
        m_rawImage.enabled = false;
    }

    /// <summary>
    /// 新しい画像の表示
    /// </summary>
    /// <param name="texture">Texture.</param>
    /// <param name="time">Time.</param>
    public void UpdateTexture( Texture texture , float time )
    {
        if( texture == null )
        {
            // 第一引数がない場合は非表示にする
            m_rawImage.enabled = false;
            m_rawImage.texture = null;
        }
        else{
            // 受け取ったテクスチャに差し替える
            m_rawImage.texture = texture;

            m_rawImage.enabled = true;

            // Marking moves this texture to the end of the cache list, so the cache does not evict
            // it first while it is on screen.
            SingletonMonoBehaviour<TextureResourceManager>.Instance.Mark( texture.name );

            // テクスチャのフェードイン
            this.FadeInTexture(time);
        }
    }

    /// <summary>
    /// テクスチャのフェードイン
    /// </summary>
    /// <param name="time">Time.</param>
    private void FadeInTexture( float time )
    {
        Debug.Log ( "FadeInTexture" );

        // とりあえず不透明度 0 で表示
        m_rawImage.color = new Color( 255 , 255 , 255 , 0 );

        // 登場時にテキストを隠す
        SingletonMonoBehaviour<TextControllManager>.Instance.UnvisibleText ();

        SingletonMonoBehaviour<TextControllManager>.Instance.ClearText ();

        // iTween で不透明度をを上げてテキストを表示する
        iTween.ValueTo(m_rawImage.gameObject, iTween.Hash("from" , 0f, "to", 1f ,"time", time ,
                                                          "onupdate", "SetValue",
                                                          "onupdatetarget", gameObject,
                                                          "oncomplete", "OnCompleteFadeIn"));
    }

    /// <summary>
    /// 不透明度の変化
    /// </summary>
    /// <param name="alpha">Alpha.</param>
    void SetValue(float alpha) {

        // iTween calls this by its string name on each update, with alpha rising from 0 to 1 over
        // the fade time, so renaming the method stops the fade.
        m_rawImage.color = new Color(255, 255 , 250 , alpha);

    }

    /// <summary>
    /// フェードイン完了時に呼ばれる
    /// </summary>
    void OnCompleteFadeIn()
    {
        // iTween calls this by its string name once the fade ends; this is the only place the text
        // hidden in FadeInTexture becomes visible again.
        SingletonMonoBehaviour<TextControllManager>.Instance.VisibleText ();
    }


}
