/*
 * Abstract SimpleBase subclass whose KakudaiInit only runs SimpleInit.
 */
using UnityEngine;
using UnityEngine.UI;



//　カードを拡大して見るパネル

public abstract class KakudaiBase : SimpleBase
{
 
    public void KakudaiInit()
    {
        base.SimpleInit();
    }
}
